/*
 * Contract for a holder of a SoundEffect that loads from a content pool and can release it.
 */
using System;

using Microsoft.Xna.Framework.Audio;

namespace RalneVik.Assets.Interfaces
{

    interface ISoundEffect
    {
        SoundEffect pSoundEffect { get; }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
