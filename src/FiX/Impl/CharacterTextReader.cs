/*
 * Rebuilds a CharacterText by reading its fields in a fixed order: ID, font ID, initial text,
 * variable name, bounds, two flags, colour and alignment. The writer must emit exactly this order,
 * because ContentReader has no field names and any shift would misread every later value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class CharacterTextReader : ContentTypeReader<CharacterText>
    {
        protected override CharacterText Read(ContentReader input, CharacterText existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(CharacterText).ToString());

            CharacterText text = new CharacterText();

            text.ID = input.ReadInt32(); // DefId
            text.FontId = input.ReadInt32(); // font
            text.InitialText = input.ReadString(); // text
            text.Variable = input.ReadString();

            // Rectangle and Vector4 go through ReadObject, so each is prefixed by a type marker in
            // the stream, unlike the plain Int32 and string fields.
            text.Bounds = input.ReadObject<Rectangle>();

            text.WordWrap = input.ReadBoolean();
            text.Multiline = input.ReadBoolean();

            text.Colour = input.ReadObject<Vector4>();

            // The cast does no range check, so an integer outside the Align values is stored
            // unchanged.
            text.Alignment = (CharacterText.Align)input.ReadInt32();

            return text;
        }
    }
}
