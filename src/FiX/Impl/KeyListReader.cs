/*
 * Rebuilds a KeyList as an Int32 count followed by that many Int32 keys. FiXMovieReader uses these
 * keys by index to label the entries of the list read just before it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class KeyListReader : ContentTypeReader<KeyList>
    {
        protected override KeyList Read(ContentReader input, KeyList existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(KeyList).ToString());

            KeyList keyList = new KeyList();

            // A count of zero or below leaves keys empty, and any later indexing into it by
            // FiXMovieReader would then fail.
            int numKeys = input.ReadInt32();
            for (int i = 0; i < numKeys; i++)
            {
                keyList.keys.Add(input.ReadInt32());
            }

            return keyList;
        }
    }
}
