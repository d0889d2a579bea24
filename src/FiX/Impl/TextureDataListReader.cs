/*
 * Rebuilds a TextureDataList from a count and that many TextureData objects, each decoded by
 * TextureDataReader. The order is kept so that FiXMovieReader can pair entry i with key i.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class TextureDataListReader : ContentTypeReader<TextureDataList>
    {
        protected override TextureDataList Read(ContentReader input, TextureDataList existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(TextureDataList).ToString());

            TextureDataList textureList = new TextureDataList();

            int numTextures = input.ReadInt32();
            for (int i = 0; i < numTextures; i++)
            {
                // A zero or negative count gives an empty list.
                textureList.textureDatum.Add(input.ReadObject<TextureData>());
            }

            return textureList;
        }
    }
}
