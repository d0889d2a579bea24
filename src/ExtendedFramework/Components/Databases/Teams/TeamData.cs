/*
 * Immutable team record holding its id, name, abbreviation, home stadium id and a rival team id,
 * all fixed by the constructor. The stadium and the rival are kept as ids rather than objects, so
 * callers resolve them by comparing ids with the struct equality.
 */
using RalneVik.ExtendedFramework.Components.Databases.Enums;

namespace RalneVik.ExtendedFramework.Components.Databases.Teams
{
    public class TeamData
    {
        TeamId _teamId;
        string _teamName;
        string _abbreviation;
        StadiumId _homeStadiumId;
        /// <summary>
        /// The rival is referenced only by id; nothing here ties it to an existing team or keeps it
        /// different from _teamId.
        /// </summary>
        TeamId _rivalTeamId;

        public TeamId pTeamId { get { return _teamId; } }
        public string pTeamName { get { return _teamName; } }
        public StadiumId pHomeStadiumId { get { return _homeStadiumId; } }
        public TeamId pRivalTeamId { get { return _rivalTeamId; } }

        public TeamData( TeamId teamid,
            string teamname,
            string abbreviation,
            StadiumId homestadiumid,
            TeamId rivalteamid )
        {
            _teamId = teamid;
            _teamName = teamname;
            _abbreviation = abbreviation;
            _homeStadiumId = homestadiumid;
            _rivalTeamId = rivalteamid;
        }
    }
}
