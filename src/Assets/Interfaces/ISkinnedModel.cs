/*
 * Contract for a holder of a SkinnedModel that loads from a chosen content pool and releases it
 * through UnloadContent.
 */
using System;

using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton;
using RalneVik.ExtendedFramework.Components.Rendering.Models;

namespace RalneVik.Assets.Interfaces
{
    interface ISkinnedModel
    {
        SkinnedModel pSkinnedModel { get; }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
