/*
 * Lists texture map slots as byte values 0 to 7, and NUM_TEXTURE_MAPS holds their count, 8.
 */
namespace RalneVik.Rendering.Enums
{
    public enum TEXTURE_MAP_NAMES : byte
    {
        DIFFUSE = 0x00,
        AMBIENT_OCCLUSION = 0x01,
        NORMAL_MAP = 0x02,
        SPECULAR = 0x03,
        REFLECTION = 0x04,
        DISPLACEMENT = 0x05,
        ALPHA_MAP = 0x06,
        GLOW_MAP = 0x07,
        NUM_TEXTURE_MAPS = 0x08
    }
}
