/*
 * Holds one link from a TeamId to a PlayerId; both ids are set in the constructor and are
 * read-only afterwards.
 */
using RalneVik.ExtendedFramework.Components.Databases.Enums;

namespace RalneVik.ExtendedFramework.Components.Databases.TeamPlayerLinks
{
    public class TeamPlayerLinksData
    {
        TeamId _teamid;
        PlayerId _playerId;

        public TeamId pTeamId { get { return _teamid; } }
        public PlayerId pPlayerId { get { return _playerId; } }

        public TeamPlayerLinksData( TeamId teamid, PlayerId playerid )
        {
            _teamid = teamid;
            _playerId = playerid;
        }
    }
}
