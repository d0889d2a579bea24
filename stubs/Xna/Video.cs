// Stand-in for XNA 4.0's Video, which MonoGame DesktopGL cannot create: it holds what a video
// file's description says (no decoding, no playback).
using System;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        public string FileName { get; private set; }
        public TimeSpan Duration { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public float FramesPerSecond { get; private set; }
        public VideoSoundtrackType VideoSoundtrackType { get; private set; }

        public Video(string fileName, TimeSpan duration, int width, int height, float framesPerSecond, VideoSoundtrackType videoSoundtrackType)
        {
            FileName = fileName;
            Duration = duration;
            Width = width;
            Height = height;
            FramesPerSecond = framesPerSecond;
            VideoSoundtrackType = videoSoundtrackType;
        }
    }
}
