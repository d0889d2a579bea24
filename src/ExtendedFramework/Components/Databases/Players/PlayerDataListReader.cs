/*
 * Rebuilds a PlayerDataList from compiled XNA content: the content pipeline calls Read, which
 * takes a 32-bit count and then reads each player's fields strictly in the order the PlayerData
 * constructor takes them. The stream carries no field names, so this order must match the order in
 * which the data was written; one field out of place shifts every later read.
 */
using Microsoft.Xna.Framework.Content;
using RalneVik.ExtendedFramework.Components.Databases.Enums;
using RalneVik.ExtendedFramework.Components.Databases.Players.Attributes;

namespace RalneVik.ExtendedFramework.Components.Databases.Players
{
    /// <summary>
    /// Reads a count, then each player's constructor arguments in order, field by field.
    /// </summary>
    public class PlayerDataListReader : ContentTypeReader<PlayerDataList>
    {
        protected override PlayerDataList Read( ContentReader input, PlayerDataList existingInstance )
        {
            PlayerDataList playerDataList = new PlayerDataList();

            // A count of zero returns an empty list; existingInstance is ignored and a new list is
            // always returned.
            int count = input.ReadInt32();
            for( int i = 0; i < count; i++ )
            {
                // C# evaluates arguments left to right, so the reads run as written: id, three
                // strings, a ushort, three strings, three flags, then year, month and day, a
                // ushort, a string, nation, two for Height, one for Weight, and nineteen ushorts
                // for RenderDb.
                playerDataList.Add( new PlayerData( new PlayerId( input.ReadUInt32() ),
                    input.ReadString(),
                    input.ReadString(),
                    input.ReadString(),
                    input.ReadUInt16(),
                    input.ReadString(),
                    input.ReadString(),
                    input.ReadString(),
                    input.ReadBoolean(),
                    input.ReadBoolean(),
                    input.ReadBoolean(),
                    new DOB( input.ReadUInt16(), input.ReadUInt16(), input.ReadUInt16() ),
                    input.ReadUInt16(),
                    input.ReadString(),
                    new NationId( input.ReadUInt16() ),
                    new Height( input.ReadUInt16(), input.ReadUInt16() ),
                    new Weight( input.ReadUInt16() ),
                    new RenderDb( input.ReadUInt16(), input.ReadUInt16(), input.ReadUInt16(), input.ReadUInt16(),
                        input.ReadUInt16(), input.ReadUInt16(), input.ReadUInt16(), input.ReadUInt16(),
                        input.ReadUInt16(), input.ReadUInt16(), input.ReadUInt16(), input.ReadUInt16(),
                        input.ReadUInt16(),
                        input.ReadUInt16(), input.ReadUInt16(), input.ReadUInt16(),
                        input.ReadUInt16(), input.ReadUInt16(), input.ReadUInt16() ) ) );
            }

            return playerDataList;
        }
    }
}
