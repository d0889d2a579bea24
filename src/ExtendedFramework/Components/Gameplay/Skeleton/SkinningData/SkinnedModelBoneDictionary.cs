/*
 * Read-only map from bone name to SkinnedModelBone, using the shared ReadOnlyDictionary wrapper
 * over a caller-supplied dictionary.
 */
using System;
using System.Collections.Generic;
using RalneVik.ExtendedFramework.Components.Gameplay.Common;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.SkinningData
{
    public class SkinnedModelBoneDictionary : ReadOnlyDictionary<String, SkinnedModelBone>
    {
        public SkinnedModelBoneDictionary( IDictionary<String, SkinnedModelBone> dictionary ) : base( dictionary ) { }
    }
}
