/*
 * Keeps skinned animation dictionary containers by name and counts them. A container is loaded
 * from the chosen pool only when it is added under a new name. Callers then fetch it by name and
 * read pSkinnedAnimationDictionary from it. Removing the name unloads the container, so that
 * property returns null to anyone still holding it.
 */
using System.Collections.Generic;

using RalneVik.Memory.Enums;
using RalneVik.Assets.Containers.Gameplay.Animation;

namespace RalneVik.Assets.Managers
{
    internal sealed class SkinnedAnimationsContainerManager
    {
        #region VARIABLES
        private Dictionary<string, SkinnedAnimationDictionaryContainer> _skinnedAnimationDictionaryContainers;
        private int _skinnedAnimationDictionaryContainersLoaded;
        #endregion

        #region CONSTRUCTORS
        public SkinnedAnimationsContainerManager()
        {
            _skinnedAnimationDictionaryContainers      = new Dictionary<string, SkinnedAnimationDictionaryContainer>();
            _skinnedAnimationDictionaryContainersLoaded= 0;
        }
        #endregion

        #region PROPERTIES
        public int pSkinnedAnimationDictionaryContainersLoaded
        {
            get { return _skinnedAnimationDictionaryContainersLoaded; }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Example: adding the same name twice leaves one entry, one load and a count of 1, because
        /// the second container is never loaded.
        /// </summary>
        public void AddSkinnedAnimationDictionaryContainer(SkinnedAnimationDictionaryContainer newSkinnedAnimationDictionaryContainer, string skinnedAnimationDictionaryContainerName, CONTENT_POOLS contentPool)
        {
            if (_skinnedAnimationDictionaryContainers.ContainsKey(skinnedAnimationDictionaryContainerName))
            {
                return;
            }
            _skinnedAnimationDictionaryContainers.Add(skinnedAnimationDictionaryContainerName, newSkinnedAnimationDictionaryContainer);
            newSkinnedAnimationDictionaryContainer.LoadContent(contentPool);
            _skinnedAnimationDictionaryContainersLoaded++;
        }
        public SkinnedAnimationDictionaryContainer GetSkinnedAnimationDictionaryContainer(string skinnedAnimationDictionaryContainerName)
        {
            // Indexes the dictionary directly, so an unknown name throws KeyNotFoundException
            // instead of returning null.
            return _skinnedAnimationDictionaryContainers[skinnedAnimationDictionaryContainerName];
        }
        public void RemoveSkinnedAnimationDictionaryContainer(string skinnedAnimationDictionaryContainerName)
        {
             _skinnedAnimationDictionaryContainers[skinnedAnimationDictionaryContainerName].UnloadContent();
            _skinnedAnimationDictionaryContainers.Remove(skinnedAnimationDictionaryContainerName);
            // This runs only once the indexer and Remove have succeeded, so the count falls by
            // exactly one per removed entry.
            _skinnedAnimationDictionaryContainersLoaded--;
        }
        #endregion
    }
}
