/*
 * Read-only list of keyframes for one animation channel, with lookup of the keyframe in effect at
 * a given time. GetKeyframeIndexByTime binary-searches pTime for the last keyframe at or before
 * the time, and GetKeyframeByTime clamps a -1 result to index 0.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Animation
{
    public class AnimationChannel : ReadOnlyCollection<AnimationChannelKeyframe>
    {
        public AnimationChannel( IList<AnimationChannelKeyframe> list ) : base( list ) { }

        public int GetKeyframeIndexByTime( TimeSpan time )
        {
            if( Count == 0 )
                throw new InvalidOperationException( "empty channel" );

            int iMid = 0;

            int iLo = 0;
            int iHi = Items.Count - 1;

            // Requires keyframes sorted ascending by pTime. With times 0, 10, 20 and a query of
            // 15: mid 1 sets lo to 2, mid 2 sets hi to 1, the loop ends, and the step below
            // returns 1.
            while( iHi >= iLo )
            {
                iMid = ( iLo + iHi ) / 2;

                if( Items[iMid].pTime < time )
                    iLo = iMid + 1;
                else if( Items[iMid].pTime > time )
                    iHi = iMid - 1;
                else
                    break;
            }

            // A time before the first keyframe yields -1, which GetKeyframeByTime turns into the
            // first keyframe.
            if( Items[iMid].pTime > time )
                iMid--;

            return iMid;
        }

        public AnimationChannelKeyframe GetKeyframeByTime( TimeSpan time )
        {
            int iKeyframe = GetKeyframeIndexByTime( time );

            return Items[Math.Max( iKeyframe, 0 )];
        }
    }
}
