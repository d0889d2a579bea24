using Microsoft.Xna.Framework;
using RalneVik.ExtendedFramework.Components.Gameplay.Animation;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.SkinningData;
using RalneVik.Gameplay.Managers;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.Gameplay.Components.SceneGraph.SceneObject
{
    /// <summary>
    /// Poses a skeleton from the asset bank. No animation is chosen, so it holds the bind pose.
    /// </summary>
    public class SkinnedActor : Actor
    {
        protected Skeleton _skeleton;
        protected Matrix[] _skinTransforms;

        public SkinnedActor(string skeletonName, Vector3 position)
            : base(position)
        {
            _skeleton = GameplaySceneGraphManager.pAssetManagerHandle.GetSkeletonContainerFromAssetBank(skeletonName).pSkeleton;
            _skinTransforms = new Matrix[_skeleton.pBones.Count];
        }

        /// <summary>
        /// One skin transform per bone: the bone's inverse bind pose times its absolute bind
        /// transform, taken through its parents.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            for (int i = 0; i < _skinTransforms.Length; i++)
            {
                Matrix absolute = Matrix.Identity;
                for (SkinnedModelBone bone = _skeleton.pBones[i]; bone != null; bone = bone.pParent)
                {
                    Pose pose = bone.pBindPose;
                    absolute *= Matrix.CreateScale(pose.Scale) * Matrix.CreateFromQuaternion(pose.Orientation) * Matrix.CreateTranslation(pose.Translation);
                }
                _skinTransforms[i] = _skeleton.pBones[i].pInverseBindPoseTransform * absolute;
            }
        }

        public override void SaveObject(RenderData renderData)
        {
            HiveSkinnedRenderData skinnedRenderData = (HiveSkinnedRenderData)renderData;
            skinnedRenderData.pWorldMatrix = _world;
            _skinTransforms.CopyTo(skinnedRenderData.pSkinnedTransforms, 0);
        }
    }
}
