/*
 * Loads player and team lists straight through the content manager of the chosen pool on each
 * call. It keeps no state and no bank, so any reuse of a loaded list rests with that content
 * manager.
 */
using RalneVik.Memory.Managers;
using RalneVik.Memory.Enums;

using RalneVik.ExtendedFramework.Components.Databases.Players;
using RalneVik.ExtendedFramework.Components.Databases.Teams;

namespace RalneVik.Assets.Managers
{
    internal sealed class DatabaseManager
    {

        #region METHODS

        public PlayerDataList GetPlayerList(string filename, CONTENT_POOLS contentPool)
        {
            return ContentPoolManager.GetContentManager(contentPool).Load<PlayerDataList>(filename);
        }

        public TeamDataList GetTeamList(string filename, CONTENT_POOLS contentPool)
        {
            return ContentPoolManager.GetContentManager(contentPool).Load<TeamDataList>(filename);
        }
        #endregion
    }
}
