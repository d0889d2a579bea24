// Stand-in for XNA 4.0's video reader, reading the Video stand-in: the video file's name, its
// duration in milliseconds, width, height, frames per second and soundtrack type.
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework.Content
{
    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            return new Video(input.ReadString(), System.TimeSpan.FromMilliseconds(input.ReadInt32()), input.ReadInt32(), input.ReadInt32(),
                input.ReadSingle(), (VideoSoundtrackType)input.ReadInt32());
        }
    }
}
