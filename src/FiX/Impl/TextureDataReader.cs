/*
 * Rebuilds a TextureData from two Int32 values, first OrigWidth and then OrigHeight. Only these
 * two sizes are stored, and a fresh object is returned each time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class TextureDataReader : ContentTypeReader<TextureData>
    {
        protected override TextureData Read(ContentReader input, TextureData existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(TextureData).ToString());

            TextureData textureData = new TextureData();

            // Width must come before height; swapping them in the writer would silently transpose
            // the sizes.
            textureData.OrigWidth = input.ReadInt32();
            textureData.OrigHeight = input.ReadInt32();

            return textureData;
        }
    }
}
