/*
 * Wraps a 32-bit player number in its own struct so player ids compare by value. The equality
 * operators, Equals and GetHashCode all use the stored uint.
 */
using System;

namespace RalneVik.ExtendedFramework.Components.Databases.Enums
{
    public struct PlayerId
    {
        uint _value;

        public PlayerId( uint value )
        {
            _value = value;
        }

        public UInt32 Get() { return _value; }

        public static bool operator ==( PlayerId value1, PlayerId value2 )
        {
            return value1._value == value2._value;
        }

        public static bool operator !=( PlayerId value1, PlayerId value2 )
        {
            return !( value1._value == value2._value );
        }

        public override bool Equals( Object obj )
        {
            if( obj is PlayerId )
                return _value == ( (PlayerId)obj )._value;

            // Any other object matches only as a boxed uint of the same value, because uint.Equals
            // rejects other numeric types such as int.
            return _value.Equals( obj );
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
    }
}
