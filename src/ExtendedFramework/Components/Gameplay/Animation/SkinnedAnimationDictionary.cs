/*
 * A read-only map from animation name to SkinnedAnimation, built by
 * SkinnedAnimationDictionaryReader from a filled Dictionary.
 */
using System;
using System.Collections.Generic;

using RalneVik.ExtendedFramework.Components.Gameplay.Common;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Animation
{
    public class SkinnedAnimationDictionary : ReadOnlyDictionary<String, SkinnedAnimation>
    {
        public SkinnedAnimationDictionary( IDictionary<String, SkinnedAnimation> dictionary ) : base( dictionary ) { }
    }
}
