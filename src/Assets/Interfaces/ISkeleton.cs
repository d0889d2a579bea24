/*
 * Contract for a holder of a Skeleton asset that loads from a chosen content pool and releases it
 * through UnloadContent.
 */
using System;

using RalneVik.ExtendedFramework.Components.Rendering.Models;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton;

namespace RalneVik.Assets.Interfaces
{
    interface ISkeleton
    {
        Skeleton pSkeleton { get; }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
