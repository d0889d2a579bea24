/*
 * INVALID is -1, so DIFFUSE through AMBIENT_OCCLUSION take the values 0 to 3.
 */
namespace RalneVik.ExtendedFramework.Components.Rendering.Enums
{
    public enum TextureReferenceType
    {
        INVALID = -1,
        DIFFUSE,
        NORMAL,
        SPECULAR,
        AMBIENT_OCCLUSION
    }
}
