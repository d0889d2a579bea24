/*
 * Rebuilds a Character from its serialized form by reading a single Int32 as its ID. A new object
 * is returned each time and existingInstance is ignored.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class CharacterReader : ContentTypeReader<Character>
    {
        protected override Character Read(ContentReader input, Character existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(Character).ToString());

            Character character = new Character();

            character.ID = input.ReadInt32();

            return character;
        }
    }
}
