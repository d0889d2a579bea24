/*
 * Rebuilds a TeamDataList from compiled content by reading a 32-bit count and then each team's
 * fields in constructor order.
 */
using Microsoft.Xna.Framework.Content;
using RalneVik.ExtendedFramework.Components.Databases.Enums;

namespace RalneVik.ExtendedFramework.Components.Databases.Teams
{
    /// <summary>
    /// Reads a count, then each team's constructor arguments in order.
    /// </summary>
    public class TeamDataListReader : ContentTypeReader<TeamDataList>
    {
        protected override TeamDataList Read( ContentReader input, TeamDataList existingInstance )
        {
            TeamDataList teamDataList = new TeamDataList();

            int count = input.ReadInt32();
            for( int i = 0; i < count; i++ )
            {
                // Each team reads a ushort id, two strings, a StadiumId ushort and then a second
                // TeamId ushort, in that order; a new list is always returned and existingInstance
                // is ignored.
                teamDataList.Add( new TeamData( new TeamId( input.ReadUInt16() ),
                    input.ReadString(),
                    input.ReadString(),
                    new StadiumId( input.ReadUInt16() ),
                    new TeamId( input.ReadUInt16() ) ) );
            }

            return teamDataList;
        }
    }
}
