/*
 * Banks SkinnedModel containers by name, loading each from the given pool when first added and
 * unloading it when removed, with a count of held containers. Lookups and removals index the
 * dictionary directly, so both throw KeyNotFoundException for a name that was never added.
 */
using System.Collections.Generic;

using RalneVik.Memory.Enums;
using RalneVik.Assets.Containers.Rendering.Models;

namespace RalneVik.Assets.Managers
{
    internal sealed class SkinnedModelContainerManager
    {
        #region VARIABLES
        private Dictionary<string, SkinnedModelContainer> _skinnedModelContainers;
        private int _skinnedModelContainersLoaded;
        #endregion

        #region CONSTRUCTORS
        public SkinnedModelContainerManager()
        {
            _skinnedModelContainers		= new Dictionary<string, SkinnedModelContainer>();
            _skinnedModelContainersLoaded = 0;
        }
        #endregion

        #region PROPERTIES
        public int pSkinnedModelContainersLoaded
        {
            get { return _skinnedModelContainersLoaded; }
        }
        #endregion

        #region METHODS
        public void AddSkinnedModelContainer(SkinnedModelContainer newSkinnedModelContainer, string skinnedModelContainerName, CONTENT_POOLS contentPool)
        {
            // An existing name wins: the new container is ignored, not loaded, and the count stays
            // as it is.
            if (_skinnedModelContainers.ContainsKey(skinnedModelContainerName))
            {
                return;
            }

            // If LoadContent throws after this, the entry stays with a null pSkinnedModel and the
            // count is not raised.
            _skinnedModelContainers.Add(skinnedModelContainerName, newSkinnedModelContainer);
            newSkinnedModelContainer.LoadContent(contentPool);
            _skinnedModelContainersLoaded++;
        }
        public SkinnedModelContainer GetSkinnedModelContainer(string skinnedModelContainerName)
        {
            // Returns the same container each time, so every caller shares one loaded model.
            return _skinnedModelContainers[skinnedModelContainerName];
        }
        public void RemoveSkinnedModelContainer(string skinnedModelContainerName)
        {
             _skinnedModelContainers[skinnedModelContainerName].UnloadContent();
            _skinnedModelContainers.Remove(skinnedModelContainerName);
            _skinnedModelContainersLoaded--;
        }
        #endregion
    }
}
