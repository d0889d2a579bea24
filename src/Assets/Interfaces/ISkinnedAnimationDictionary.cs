/*
 * Contract for a holder of a SkinnedAnimationDictionary that loads from a chosen content pool and
 * releases it through UnloadContent.
 */
using System;

using RalneVik.ExtendedFramework.Components.Gameplay.Animation;

namespace RalneVik.Assets.Interfaces
{
    interface ISkinnedAnimationDictionary
    {
        SkinnedAnimationDictionary pSkinnedAnimationDictionary { get; }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
