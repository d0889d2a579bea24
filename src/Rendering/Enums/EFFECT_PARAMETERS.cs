/*
 * Enumerates effect settings as consecutive byte values from 0x00 to 0x10, grouped as animation
 * flags, texture availability flags, coefficients, texture scale bias and shading technique.
 */
namespace RalneVik.Rendering.Enums
{
    public enum EFFECT_PARAMETERS : byte
    {
        //
        // Animation.
        //

        IS_ANIMATED_SKINNED_MODEL = 0x00,
        IS_ANIMATED_UNSKINNED_MODEL = 0x01,

        //
        // Texture availablity.
        //

        IS_NORMAL_MAP_AVAILABLE = 0x02,
        IS_AMBIENT_OCCLUSION_MAP_AVAILABLE = 0x03,
        IS_SPECULAR_ENABLED = 0x04,
        IS_SPECULAR_MAP_AVAILABLE = 0x05,
        IS_REFLECTION_MAP_AVAILABLE = 0x06,
        IS_DISPLACEMENT_MAP_AVAILABLE = 0x07,
        IS_ALPHA_CHANNEL_ENABLED = 0x08,
        IS_GLOW_MAP_AVAILABLE = 0x09,

        //
        // Coefficients.
        //

        DIFFUSE_COEFFICIENT = 0x0A,
        SPECULAR_POWER = 0x0B,
        SPECULAR_COEFFICIENT = 0x0C,
        REFLECTION_COEFFICIENT = 0x0D,

        //
        // Scale adjustment to center texture.
        //

        SCALE_BIAS_X = 0x0E,
        SCALE_BIAS_Y = 0x0F,

        //
        // Shading technique.
        //

        SHADING_TECHNIQUE = 0x10,
        /// <summary>
        /// Equals the count of entries before it, 17, so it can size an array indexed by these
        /// values.
        /// </summary>
        NUM_EFFECT_PARAMETERS = 0x11
    }
}
