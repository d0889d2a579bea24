/*
 * Contract for a holder of a Texture that loads from a chosen content pool and can release it.
 */
using System;

using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.Assets.Interfaces
{

    interface ITexture
    {
        Texture pTexture
        {
            get;
        }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
