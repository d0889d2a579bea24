/*
 * Immutable pairing of a time with a Pose; AnimationChannel searches keyframes by pTime and
 * returns the one at or before a time.
 */
using System;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Animation
{
    public class AnimationChannelKeyframe
    {
        private readonly TimeSpan _time;
        private readonly Pose _pose;

        public TimeSpan pTime { get { return _time; } }
        public Pose pPose { get { return _pose; } }

        public AnimationChannelKeyframe( TimeSpan time, Pose pose )
        {
            _time = time;
            _pose = pose;
        }
    }
}
