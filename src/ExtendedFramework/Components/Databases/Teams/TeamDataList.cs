/*
 * A plain List of TeamData under its own type, which TeamDataListReader builds and returns.
 */
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Databases.Teams
{
    public class TeamDataList : List<TeamData>
    {
        public TeamDataList() : base() { }
    }
}
