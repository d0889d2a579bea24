/*
 * Holds the bone collection of a skeleton, set once by the constructor and read through pBones.
 */
using Microsoft.Xna.Framework;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.SkinningData;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Skeleton
{
    public class Skeleton
    {
        // Bones
        private SkinnedModelBoneCollection _bones;
        public SkinnedModelBoneCollection pBones { get { return _bones; } }

        public Skeleton( SkinnedModelBoneCollection bones )
        {
            _bones = bones;
        }
    }
}
