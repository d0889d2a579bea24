/*
 * Named list type for stadium records; List behaviour is unchanged.
 */
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Databases.Stadiums
{
    public class StadiumDataList : List<StadiumData>
    {
        public StadiumDataList() : base() { }
    }
}
