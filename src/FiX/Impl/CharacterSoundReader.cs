/*
 * Rebuilds a CharacterSound from its serialized form, which holds only an Int32 ID. A new instance
 * is created on every read and existingInstance is ignored.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class CharacterSoundReader : ContentTypeReader<CharacterSound>
    {
        protected override CharacterSound Read(ContentReader input, CharacterSound existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(CharacterSound).ToString());

            CharacterSound characterSound = new CharacterSound();

            characterSound.ID = input.ReadInt32();

            return characterSound;
        }
    }
}
