/*
 * Named list type for nationality records; List behaviour is unchanged.
 */
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Databases.Nationality
{
    public class NationalityDataList : List<NationalityData>
    {
        public NationalityDataList() : base() { }
    }
}
