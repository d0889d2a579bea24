/*
 * Contract for a holder of a LarvaMaterial that loads from a chosen content pool and releases it
 * through UnloadContent.
 */
using System;

using RalneVik.ExtendedFramework.Components.Rendering.Materials;

namespace RalneVik.Assets.Interfaces
{
    interface ILarvaMaterial
    {
        LarvaMaterial pLarvaMaterial { get; }

        void LoadContent(Memory.Enums.CONTENT_POOLS contentPool);

        void UnloadContent();
    }
}
