/*
 * Holds one texture asset by file name for ITexture users. LoadContent loads it as the base
 * Texture type from the chosen pool's content manager, so callers cast it when they need a more
 * specific texture type. pTexture is null until loaded and after UnloadContent.
 */
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;

using Microsoft.Xna.Framework.Graphics;

using RalneVik.Assets.Interfaces;

namespace RalneVik.Assets.Containers.Rendering.Textures
{
    public sealed class TextureContainer : ITexture
    {
        #region VARIABLES
        private string    _fileName;
        private Texture	  _texture;
        #endregion

        #region CONSTRUCTORS
        public TextureContainer(string fileName)
        {
            _fileName		= fileName;
            _texture	  = null;
        }
        #endregion

        #region PROPERTIES
        public Texture pTexture
        {
            get { return _texture; }
        }
        #endregion

        #region METHODS
        public void LoadContent(CONTENT_POOLS contentPool)
        {
            _texture	  = ContentPoolManager.GetContentManager(contentPool).Load<Texture>(_fileName);
        }
        public void UnloadContent()
        {
            _texture = null;
        }
        #endregion
    }
}
