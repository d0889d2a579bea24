/*
 * Rebuilds a CharacterSprite as an ID plus a counted list of Frame objects. Each frame is decoded
 * by FrameReader, which in turn reads that frame's display commands.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class CharacterSpriteReader : ContentTypeReader<CharacterSprite>
    {
        protected override CharacterSprite Read(ContentReader input, CharacterSprite existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(CharacterSprite).ToString());

            CharacterSprite characterSprite = new CharacterSprite();

            characterSprite.ID = input.ReadInt32();

            int numFrames = input.ReadInt32();
            // Frames are appended in stream order, so a frame's index in Frames is its position in
            // the file; for example, the third frame read becomes Frames[2].
            for (int i = 0; i < numFrames; i++)
            {
                characterSprite.Frames.Add(input.ReadObject<Frame>());
            }

            return characterSprite;
        }
    }
}
