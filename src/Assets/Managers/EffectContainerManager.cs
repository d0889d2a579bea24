/*
 * Banks effect containers under names, with a count of how many it holds. Adding a new name stores
 * the container and then loads it from the chosen pool, while a name already present is ignored
 * and the passed container is left unloaded. Get and Remove throw KeyNotFoundException for a name
 * that was never added. Removal unloads first, then deletes and decrements.
 */
using System.Collections.Generic;
using RalneVik.Memory.Enums;

using RalneVik.Assets.Containers.Rendering.Effects;

namespace RalneVik.Assets.Managers
{
    internal sealed class EffectContainerManager
    {
        #region VARIABLES
        private Dictionary<string, EffectContainer>		_effectContainers;
        private int																			_effectContainersLoaded;
        #endregion

        #region CONSTRUCTORS
        public EffectContainerManager()
        {
            _effectContainers			= new Dictionary<string, EffectContainer>();
            _effectContainersLoaded = 0;
        }
        #endregion

        #region PROPERTIES
        public int pEffectContainersLoaded
        {
            get { return _effectContainersLoaded; }
        }
        #endregion

        #region METHODS
        public void AddEffectContainer(EffectContainer newEffectContainer, string effectContainerName, CONTENT_POOLS contentPool)
        {
            if (_effectContainers.ContainsKey(effectContainerName))
            {
                return;
            }
            // The entry is stored before loading, so if LoadContent throws, the entry remains but
            // the count is not raised.
            _effectContainers.Add(effectContainerName, newEffectContainer);
            newEffectContainer.LoadContent(contentPool);
            _effectContainersLoaded++;
        }
        public EffectContainer GetEffectContainer(string effectContainerName)
        {
            return _effectContainers[effectContainerName];
        }
        public void RemoveEffectContainer(string effectContainerName)
        {
             _effectContainers[effectContainerName].UnloadContent();
            _effectContainers.Remove(effectContainerName);
            _effectContainersLoaded--;
        }
        #endregion
    }
}
