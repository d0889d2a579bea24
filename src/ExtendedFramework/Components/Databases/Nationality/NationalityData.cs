/*
 * Pairs a NationId with its display name; both are set once in the constructor and are then only
 * readable through the properties.
 */
using RalneVik.ExtendedFramework.Components.Databases.Enums;

namespace RalneVik.ExtendedFramework.Components.Databases.Nationality
{
    public class NationalityData
    {
        NationId _nationId;
        string _nationName;

        public NationId pNationId { get { return _nationId; } }
        public string pNationName { get { return _nationName; } }

        public NationalityData( NationId nationid, string nationname )
        {
            _nationId = nationid;
            _nationName = nationname;
        }
    }
}
