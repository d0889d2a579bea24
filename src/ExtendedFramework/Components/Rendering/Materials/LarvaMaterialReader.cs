using System;
using Microsoft.Xna.Framework.Content;

namespace RalneVik.ExtendedFramework.Components.Rendering.Materials
{
    /// <summary>
    /// Reads a count of shader parameters, each a name and its value.
    /// </summary>
    public class LarvaMaterialReader : ContentTypeReader<LarvaMaterial>
    {
        protected override LarvaMaterial Read( ContentReader input, LarvaMaterial existingInstance )
        {
            LarvaMaterial larvaMaterial = new LarvaMaterial();

            int count = input.ReadInt32();
            for( int i = 0; i < count; i++ )
            {
                String name = input.ReadString();
                larvaMaterial[name] = input.ReadObject<Object>();
            }

            return larvaMaterial;
        }
    }
}
