/*
 * Hardware thread indices; a manager casts one to int to pin its thread with SetProcessorAffinity.
 */
namespace RalneVik.MulticoreThreading.Enums
{
    public enum HW_THREADING_AFFINITIES
    {
        RESERVED_HW_THREAD1 = 0x0,
        MAIN_HW_THREAD = 0x1,
        RESERVED_HW_THREAD2 = 0x2,
        RENDER_HW_THREAD = 0x3,
        ASSET_STREAM_HW_THREAD = 0x4,
        GAMEPLAY_HW_THREAD = 0x5,
    }
}
