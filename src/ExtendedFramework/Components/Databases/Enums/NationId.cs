/*
 * Wraps a 16-bit nation number in a value type whose equality operators, Equals and hash code all
 * compare or use only that number.
 */
using System;

namespace RalneVik.ExtendedFramework.Components.Databases.Enums
{
    public struct NationId
    {
        ushort _value;

        public NationId( ushort value )
        {
            _value = value;
        }

        public NationId( uint value )
        {
            // Convert.ToUInt16 throws OverflowException rather than truncating, so a value such as
            // 70000 fails here.
            _value = Convert.ToUInt16( value );
        }

        public UInt16 Get() { return _value; }

        public static bool operator ==( NationId value1, NationId value2 )
        {
            return value1._value == value2._value;
        }

        public static bool operator !=( NationId value1, NationId value2 )
        {
            return !( value1._value == value2._value );
        }

        public override bool Equals( Object obj )
        {
            if( obj is NationId )
                return _value == ( (NationId)obj )._value;

            // Anything that isn't a NationId goes to ushort.Equals, which is true only for a boxed
            // ushort of the same value; a boxed int 5 gives false.
            return _value.Equals( obj );
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
    }
}
