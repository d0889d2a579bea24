/*
 * A read-only list of skinned bones; ReadOnlyCollection wraps the given list without copying it,
 * so later changes to that list show through.
 */
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.SkinningData
{
    public class SkinnedModelBoneCollection : System.Collections.ObjectModel.ReadOnlyCollection<SkinnedModelBone>
    {
        public SkinnedModelBoneCollection( IList<SkinnedModelBone> list ) : base( list ) { }
    }
}
