/*
 * Named list type for player records; List behaviour is unchanged.
 */
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Databases.Players
{
    public class PlayerDataList : List<PlayerData>
    {
        public PlayerDataList() : base() { }
    }
}
