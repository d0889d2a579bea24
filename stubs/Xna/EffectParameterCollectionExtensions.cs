// Stand-in for XNA 4.0's EffectParameterCollection.GetParameterBySemantic, which MonoGame lacks.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public static class EffectParameterCollectionExtensions
    {
        public static EffectParameter GetParameterBySemantic(this EffectParameterCollection parameters, string semantic)
        {
            foreach (EffectParameter parameter in parameters)
            {
                if (string.Equals(parameter.Semantic, semantic, StringComparison.OrdinalIgnoreCase))
                    return parameter;
            }
            return null;
        }
    }
}
