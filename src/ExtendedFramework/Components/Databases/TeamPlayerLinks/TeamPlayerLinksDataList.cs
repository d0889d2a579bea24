/*
 * Named list type for team-player link records; List behaviour is unchanged.
 */
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Databases.TeamPlayerLinks
{
    public class TeamPlayerLinksDataList : List<TeamPlayerLinksData>
    {
        public TeamPlayerLinksDataList() : base() { }
    }
}
