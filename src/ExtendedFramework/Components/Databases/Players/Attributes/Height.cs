/*
 * Holds a height as separate feet and inches counts, both fixed at construction.
 */
using System;

namespace RalneVik.ExtendedFramework.Components.Databases.Players.Attributes
{
    public class Height
    {
        ushort _feet;
        ushort _inches;

        public ushort pFeet { get { return _feet; } }
        public ushort pInches { get { return _inches; } }

        public Height( ushort feet, ushort inches )
        {
            _feet = feet;
            _inches = inches;
        }

        /// <summary>
        /// Either value above 65535 throws OverflowException; inches are stored as given, so 5 feet
        /// 14 inches stays 5 and 14.
        /// </summary>
        public Height( uint feet, uint inches )
        {
            _feet = Convert.ToUInt16( feet );
            _inches = Convert.ToUInt16( inches );
        }
    }
}
