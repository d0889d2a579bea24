/*
 * Holds a date of birth as separate year, month and day numbers, stored exactly as passed and
 * exposed only through read-only properties.
 */
using System;

namespace RalneVik.ExtendedFramework.Components.Databases.Players.Attributes
{
    public class DOB
    {
        ushort _year;
        ushort _month;
        ushort _day;

        public ushort pYear { get { return _year; } }
        public ushort pMonth { get { return _month; } }
        public ushort pDay { get { return _day; } }

        public DOB( ushort year, ushort month, ushort day )
        {
            _year = year;
            _month = month;
            _day = day;
        }
    }
}
