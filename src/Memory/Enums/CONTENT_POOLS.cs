using System;

namespace RalneVik.Memory.Enums
{
    /// <summary>
    /// Enum descriping the available Content Pools of the ContentPoolManager.
    /// </summary>
    public enum CONTENT_POOLS
    {
        RESERVED = 0,
        GAME_SCREEN,
        /// <summary>
        /// Counts the pools, so it must stay last; it is not itself a pool.
        /// </summary>
        NUM_CONTENT_POOLS
    }
}
