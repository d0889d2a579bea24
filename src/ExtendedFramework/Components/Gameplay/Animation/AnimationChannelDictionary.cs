/*
 * Read-only map from channel name to AnimationChannel, using the shared ReadOnlyDictionary wrapper
 * over a caller-supplied dictionary.
 */
using System;
using System.Collections.Generic;

using RalneVik.ExtendedFramework.Components.Gameplay.Common;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Animation
{
    public class AnimationChannelDictionary : ReadOnlyDictionary<String, AnimationChannel>
    {
        public AnimationChannelDictionary( IDictionary<String, AnimationChannel> dictionary ) : base( dictionary ) { }
    }
}
