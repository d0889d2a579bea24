/*
 * Turns the serialized form of a CharacterButton back into an object; only its integer ID is
 * stored, so a new button is created with just that one field set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
	public class CharacterButtonReader : ContentTypeReader<CharacterButton>
	{
		/// <summary>
		/// existingInstance is ignored, so every load builds a fresh button.
		/// </summary>
		protected override CharacterButton Read(ContentReader input, CharacterButton existingInstance)
		{
			DebugContentTypeReaderLog.WriteToLog(typeof(CharacterButton).ToString());
			
			CharacterButton button = new CharacterButton();

            button.ID = input.ReadInt32();

			return button;
		}
	}
}
