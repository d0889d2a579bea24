/*
 * Immutable league record holding its id, full name and abbreviation. All three are fixed by the
 * constructor and readable only through getters, and strings are stored as given, null included.
 */
using RalneVik.ExtendedFramework.Components.Databases.Enums;

namespace RalneVik.ExtendedFramework.Components.Databases.Leagues
{
    public class LeagueData
    {
        LeagueId _leagueId;
        string _leagueName;
        string _abbreviation;

        public LeagueId pLeagueId { get { return _leagueId; } }
        public string pLeagueName { get { return _leagueName; } }
        public string pAbbreviation { get { return _abbreviation; } }

        public LeagueData( LeagueId leagueid, string leaguename, string abbreviation )
        {
            _leagueId = leagueid;
            _leagueName = leaguename;
            _abbreviation = abbreviation;
        }
    }
}
