/*
 * One bone of a skinned skeleton, holding a fixed index, name, bind pose and inverse bind-pose
 * matrix. Its parent and child links are assigned after construction through setters.
 * CopyBindPoseTo walks the subtree depth-first and writes each bone's bind pose into a flat array
 * in pre-order.
 */
using System;
using RalneVik.ExtendedFramework.Components.Gameplay.Animation;
using Microsoft.Xna.Framework;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.SkinningData
{
    public class SkinnedModelBone
    {
        private readonly ushort _index;
        private readonly String _name;
        /// <summary>
        /// The constructor leaves these links unset, so pChildren must be assigned on every bone,
        /// leaves included, before CopyBindPoseTo runs.
        /// </summary>
        private SkinnedModelBone _parent;
        private SkinnedModelBoneCollection _children;
        private readonly Pose _bindPose;
        private readonly Matrix _inverseBindPoseTransform;

        public ushort pIndex { get { return _index; } }
        public String pName { get { return _name; } }
        public SkinnedModelBone pParent { get { return _parent; } set { _parent = value; } }
        public SkinnedModelBoneCollection pChildren { get { return _children; } set { _children = value; } }
        public Pose pBindPose { get { return _bindPose; } }
        public Matrix pInverseBindPoseTransform { get { return _inverseBindPoseTransform; } }

        public SkinnedModelBone( ushort index, String name, Pose bindPose, Matrix inverseBindPoseTransform )
        {
            _index = index;
            _name = name;

            _bindPose = bindPose;
            _inverseBindPoseTransform = inverseBindPoseTransform;
        }

        public void CopyBindPoseTo( Pose[] destination )
        {
            int boneIndex = 0;

            // recursive CopyBindPose
            CopyBindPoseTo( destination, ref boneIndex );
        }

        /// <summary>
        /// Bone A with children B (which has child C) and D writes A, B, C, D to slots 0 to 3.
        /// boneIndex is passed by ref so each child continues where the previous subtree stopped.
        /// The array needs one slot per bone, and slots follow tree order, not pIndex.
        /// </summary>
        private void CopyBindPoseTo( Pose[] destination, ref int boneIndex )
        {
            destination[boneIndex++] = _bindPose;

            for( int childrenIndex = 0; childrenIndex < _children.Count; childrenIndex++ )
                _children[childrenIndex].CopyBindPoseTo( destination, ref boneIndex );
        }
    }
}
