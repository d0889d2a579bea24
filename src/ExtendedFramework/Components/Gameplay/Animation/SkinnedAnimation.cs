/*
 * Immutable named animation holding a total duration and a name-keyed set of keyframe channels,
 * each searched by time through AnimationChannel. The constructor stores the channels as given,
 * without checking them against the duration.
 */
using System;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Animation
{
    public class SkinnedAnimation
    {
        private readonly String _name;
        private readonly TimeSpan _duration;
        private readonly AnimationChannelDictionary _channels;

        public String pName { get { return _name; } }
        public TimeSpan pDuration { get { return _duration; } }
        public AnimationChannelDictionary pChannels { get { return _channels; } }

        public SkinnedAnimation( String name, TimeSpan duration, AnimationChannelDictionary channels )
        {
            _name = name;
            _duration = duration;
            _channels = channels;
        }
    }
}
