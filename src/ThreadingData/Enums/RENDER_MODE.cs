/*
 * With INVALID at -1, SOLID is 0 and NUM_RENDER_MODES equals 4.
 */
namespace RalneVik.ThreadingData.Enums
{
    public enum RENDER_MODE
    {
        INVALID = -1,

        SOLID,
        HDR,
        WIREFRAME,
        SHADOW,

        NUM_RENDER_MODES
    }
}
