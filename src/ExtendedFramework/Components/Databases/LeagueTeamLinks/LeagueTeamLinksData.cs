/*
 * Immutable link record that ties one team to one league by their typed ids, both set in the
 * constructor and exposed through read-only getters.
 */
using RalneVik.ExtendedFramework.Components.Databases.Enums;

namespace RalneVik.ExtendedFramework.Components.Databases.LeagueTeamLinks
{
    public class LeagueTeamLinksData
    {
        TeamId _teamid;
        LeagueId _leagueId;

        public TeamId pTeamId { get { return _teamid; } }
        public LeagueId pLeagueId { get { return _leagueId; } }

        public LeagueTeamLinksData( TeamId teamid, LeagueId leagueid )
        {
            _teamid = teamid;
            _leagueId = leagueid;
        }
    }
}
