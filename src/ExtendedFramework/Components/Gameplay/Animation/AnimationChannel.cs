using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Animation
{
    public class AnimationChannel : ReadOnlyCollection<AnimationChannelKeyframe>
    {
        public AnimationChannel( IList<AnimationChannelKeyframe> list ) : base( list ) { }

        /// <summary>
        /// Binary search that requires keyframes sorted by ascending time. It returns the last
        /// keyframe at or before time: with times 0, 10 and 20, time 15 gives 1, and 25 gives 2.
        /// </summary>
        public int GetKeyframeIndexByTime( TimeSpan time )
        {
            if( Count == 0 )
                throw new InvalidOperationException( "empty channel" );

            int iHi = 0;

            int iLo = 0;
            int iMid = Items.Count - 1;

            while( iMid >= iLo )
            {
                iHi = ( iLo + iMid ) / 2;

                if( Items[iHi].pTime < time )
                    iLo = iHi + 1;
                else if( Items[iHi].pTime > time )
                    iMid = iHi - 1;
                else
                    break;
            }

            // A time before the first keyframe yields -1, which GetKeyframeByTime turns into the
            // first keyframe.
            if( Items[iHi].pTime > time )
                iHi--;

            return iHi;
        }

        public AnimationChannelKeyframe GetKeyframeByTime( TimeSpan time )
        {
            int iKeyframe = GetKeyframeIndexByTime( time );

            return Items[Math.Max( iKeyframe, 0 )];
        }
    }
}
