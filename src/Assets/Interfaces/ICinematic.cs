/*
 * Contract for a holder of a Video that loads from a content pool and can drop it.
 */
using System;

using Microsoft.Xna.Framework.Media;

namespace RalneVik.Assets.Interfaces
{
    interface ICinematic
    {
        Video pVideo { get; }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
