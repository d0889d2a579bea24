using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using RalneVik.ExtendedFramework.Components.Gameplay.Animation;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.SkinningData;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Skeleton
{
    /// <summary>
    /// Reads a bone count; each bone is its index, name, bind pose, inverse bind pose and parent
    /// index (-1 for the root). Parents and children are linked once every bone is read.
    /// </summary>
    public class SkeletonReader : ContentTypeReader<Skeleton>
    {
        protected override Skeleton Read( ContentReader input, Skeleton existingInstance )
        {
            List<SkinnedModelBone> bones = new List<SkinnedModelBone>();
            List<int> parents = new List<int>();

            int numBones = input.ReadInt32();
            for( int i = 0; i < numBones; i++ )
            {
                bones.Add( new SkinnedModelBone( input.ReadUInt16(), input.ReadString(), SkinnedAnimationDictionaryReader.ReadPose( input ), input.ReadMatrix() ) );
                parents.Add( input.ReadInt32() );
            }

            for( int i = 0; i < numBones; i++ )
            {
                List<SkinnedModelBone> children = new List<SkinnedModelBone>();
                for( int j = 0; j < numBones; j++ )
                {
                    if( parents[j] == i )
                        children.Add( bones[j] );
                }

                bones[i].pParent = parents[i] < 0 ? null : bones[parents[i]];
                bones[i].pChildren = new SkinnedModelBoneCollection( children );
            }

            return new Skeleton( new SkinnedModelBoneCollection( bones ) );
        }
    }
}
