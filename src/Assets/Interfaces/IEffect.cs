/*
 * Contract for a holder of an Effect that loads from a content pool and can release it.
 */
using System;

using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.Assets.Interfaces
{
    interface IEffect
    {
        Effect pEffect { get; }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
