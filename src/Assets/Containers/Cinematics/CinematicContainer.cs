/*
 * Wraps one XNA Video by content name: LoadContent fetches it from the content manager of the
 * given pool, and UnloadContent clears the reference, leaving pVideo null until it is loaded
 * again.
 */
using System;

using Microsoft.Xna.Framework.Media;

namespace RalneVik.Assets.Containers.Cinematics
{
    public sealed class CinematicContainer : Interfaces.ICinematic
    {
        public Video pVideo
        {
            get { return _video; }
        }

        private string _fileName = "";
        private Video _video;

        public CinematicContainer(string fileName)
        {
            this._fileName = fileName;
            _video = null;
        }

        public void LoadContent(Memory.Enums.CONTENT_POOLS contentPool)
        {
            this._video = Memory.Managers.ContentPoolManager.GetContentManager(contentPool).Load<Video>(_fileName);
        }

        public void UnloadContent()
        {
            this._video = null;
        }

    }
}
