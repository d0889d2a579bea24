/*
 * Named list type for league records; List behaviour is unchanged.
 */
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Databases.Leagues
{
    public class LeagueDataList : List<LeagueData>
    {
        public LeagueDataList() : base() { }
    }
}
