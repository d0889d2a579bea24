/*
 * Contract for a holder of a Song that loads from a content pool and can drop it.
 */
using System;

using Microsoft.Xna.Framework.Media;

namespace RalneVik.Assets.Interfaces
{
    interface ISong
    {
        Song pSong { get; }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
