/*
 * Reads a count and then that many Character objects, gathering them in order into a new
 * CharacterList. FiXMovieReader later pairs each entry by position with a key from the KeyList
 * that follows it in the stream.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class CharacterListReader : ContentTypeReader<CharacterList>
    {
        protected override CharacterList Read(ContentReader input, CharacterList existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(CharacterList).ToString());

            // A zero or negative count skips the loop, giving an empty list.
            int count = input.ReadInt32();

            CharacterList characterList = new CharacterList();

            for (int i = 0; i < count; i++)
            {
                // ReadObject picks the reader from the type recorded before each entry, so each
                // one goes through the reader registered for it, such as CharacterReader.
                characterList.characters.Add(input.ReadObject<Character>());
            }

            return characterList;
        }
    }
}
