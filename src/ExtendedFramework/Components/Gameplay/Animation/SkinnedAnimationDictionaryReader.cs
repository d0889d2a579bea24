/*
 * Rebuilds the animations of a skinned model from compiled content as three nested count-prefixed
 * loops: animations, then their channels, then their keyframes. Each level is filled into a plain
 * Dictionary or List and wrapped only once it is complete. ReadPose is public and static, and
 * SkeletonReader calls it for bind poses, so poses share one byte layout in both streams.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Animation
{
    /// <summary>
    /// Reads a count of animations; each is a name, a duration and its channels, and each channel
    /// a name and its keyframes (time, pose). Times are in ticks.
    /// </summary>
    public class SkinnedAnimationDictionaryReader : ContentTypeReader<SkinnedAnimationDictionary>
    {
        protected override SkinnedAnimationDictionary Read( ContentReader input, SkinnedAnimationDictionary existingInstance )
        {
            Dictionary<String, SkinnedAnimation> animations = new Dictionary<String, SkinnedAnimation>();

            int numAnimations = input.ReadInt32();
            for( int i = 0; i < numAnimations; i++ )
            {
                String name = input.ReadString();
                // The value is in ticks of 100 nanoseconds, so 10,000,000 read here gives a
                // one-second duration.
                TimeSpan duration = new TimeSpan( input.ReadInt64() );

                Dictionary<String, AnimationChannel> channels = new Dictionary<String, AnimationChannel>();
                int numChannels = input.ReadInt32();
                for( int j = 0; j < numChannels; j++ )
                {
                    String channelName = input.ReadString();
                    List<AnimationChannelKeyframe> keyframes = new List<AnimationChannelKeyframe>();
                    int numKeyframes = input.ReadInt32();
                    for( int k = 0; k < numKeyframes; k++ )
                        keyframes.Add( new AnimationChannelKeyframe( new TimeSpan( input.ReadInt64() ), ReadPose( input ) ) );

                    // Dictionary.Add throws ArgumentException on a repeated key, so channel names
                    // must be unique within one animation.
                    channels.Add( channelName, new AnimationChannel( keyframes ) );
                }

                // Animation names must likewise be unique, or Add throws.
                animations.Add( name, new SkinnedAnimation( name, duration, new AnimationChannelDictionary( channels ) ) );
            }

            return new SkinnedAnimationDictionary( animations );
        }

        /// <summary>
        /// Translation, orientation, scale.
        /// </summary>
        public static Pose ReadPose( ContentReader input )
        {
            // Pose is a struct, so it can be returned once all three fields are assigned; the
            // reads run translation, orientation, scale.
            Pose pose;
            pose.Translation = input.ReadVector3();
            pose.Orientation = input.ReadQuaternion();
            pose.Scale = input.ReadVector3();
            return pose;
        }
    }
}
