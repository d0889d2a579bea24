/*
 * Pairs a StadiumId with its name; both are set once in the constructor and are then only readable
 * through the properties.
 */
using RalneVik.ExtendedFramework.Components.Databases.Enums;

namespace RalneVik.ExtendedFramework.Components.Databases.Stadiums
{
    public class StadiumData
    {
        StadiumId _stadiumId;
        string _stadiumName;

        public StadiumId pStadiumId { get { return _stadiumId; } }
        public string pStadiumName { get { return _stadiumName; } }

        public StadiumData( StadiumId stadiumid, string stadiumname )
        {
            _stadiumId = stadiumid;
            _stadiumName = stadiumname;
        }
    }
}
