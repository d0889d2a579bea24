/*
 * Keeps texture containers in a dictionary keyed by name, with a count of entries.
 * AddTextureContainer ignores a name already in use; otherwise it stores the container and loads
 * it from the chosen pool. RemoveTextureContainer unloads before deleting. GetTextureContainer
 * returns the shared container and throws KeyNotFoundException for an unknown name.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework.Graphics;

using RalneVik.Memory.Enums;
using RalneVik.Assets.Containers.Rendering.Textures;

namespace RalneVik.Assets.Managers
{
    internal sealed class TextureContainerManager
    {
        #region VARIABLES
        private Dictionary<string, TextureContainer>     _textureContainers;

        private int                                      _textureContainersLoaded;
        #endregion

        #region PROPERTIES
        public int pTextureContainersLoaded
        {
            get { return _textureContainersLoaded; }
        }
        #endregion

        #region CONSTRUCTORS
        public TextureContainerManager()
        {
            _textureContainers       = new Dictionary<string, TextureContainer>();
            _textureContainersLoaded = 0;
        }
        #endregion

        #region METHODS
        public void AddTextureContainer(TextureContainer newTextureContainer, string textureContainerName, CONTENT_POOLS contentPool)
        {
            // Example: adding names A and B gives a count of 2, and removing A drops it to 1.
            // Adding A again afterwards stores and loads a fresh container, bringing the count
            // back to 2.
            if (_textureContainers.ContainsKey(textureContainerName))
            {
                return;
            }

            _textureContainers.Add(textureContainerName, newTextureContainer);
            newTextureContainer.LoadContent(contentPool);
            _textureContainersLoaded++;
        }
        public void RemoveTextureContainer(string textureContainerName)
        {
            // An unknown name throws here, before any removal or decrement.
            _textureContainers[textureContainerName].UnloadContent();
            _textureContainers.Remove(textureContainerName);
            _textureContainersLoaded--;
        }
        public TextureContainer GetTextureContainer(string textureContainerName)
        {
            return _textureContainers[textureContainerName];
        }
        #endregion
    }
}
