/*
 * Rebuilds a StringList from an Int32 count followed by that many strings, kept in stream order.
 * FiXMovieReader then keys each string by the KeyList entry at the same index.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class StringListReader : ContentTypeReader<StringList>
    {
        protected override StringList Read(ContentReader input, StringList existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(StringList).ToString());

            StringList stringList = new StringList();

            int numStrings = input.ReadInt32();
            for (int i = 0; i < numStrings; i++)
            {
                // Strings are read with the reader's length-prefixed string format.
                stringList.strings.Add(input.ReadString());
            }

            return stringList;
        }
    }
}
