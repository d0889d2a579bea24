/*
 * Wraps one XNA Song by content name: LoadContent fetches it from the content manager of the
 * chosen pool, and UnloadContent drops the reference, so pSong is null until the next load.
 */
using System;

using Microsoft.Xna.Framework.Media;

namespace RalneVik.Assets.Containers.Audio
{
    public sealed class SongContainer : Interfaces.ISong
    {
        public Song pSong
        {
            get { return _song; }
        }

        private string _fileName = "";
        private Song _song;

        public SongContainer(string fileName)
        {
            this._fileName = fileName;
            this._song = null;
        }

        public void LoadContent(Memory.Enums.CONTENT_POOLS contentPool)
        {
            this._song = Memory.Managers.ContentPoolManager.GetContentManager(contentPool).Load<Song>(this._fileName);
        }

        public void UnloadContent()
        {
            this._song = null;
        }

    }
}
