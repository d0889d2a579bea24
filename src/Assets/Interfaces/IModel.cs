/*
 * Contract for a holder of a Model that loads from a content pool and can release it.
 */
using System;

using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.Assets.Interfaces
{
    interface IModel
    {
        Model pModel { get; }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
