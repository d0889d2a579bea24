/*
 * Declares read-write material color and specular properties, which Material implements over
 * shader parameters.
 */
using Microsoft.Xna.Framework;

namespace RalneVik.Rendering.Interfaces
{
    interface IMaterial
    {
        Vector3 pEmissiveColor { set; get; }
        Vector3 pDiffuseColor { set; get; }
        Vector3 pSpecularColor { set; get; }
        float pSpecularLevel { set; get; }
        float pGlossiness { set; get; }
    }
}
