/*
 * Keeps LarvaMaterial containers in a dictionary keyed by name. Add loads a container from the
 * given pool only when its name is new, Get returns the stored container, and Remove unloads it,
 * which also clears its file name, before deleting the entry.
 */
using System.Collections.Generic;

using RalneVik.Memory.Enums;
using RalneVik.Assets.Containers.Rendering.Materials;

namespace RalneVik.Assets.Managers
{
    /// <summary>
    /// Caches material containers by name; pLarvaMaterialContainersLoaded counts the ones held.
    /// </summary>
    internal sealed class LarvaMaterialContainerManager
    {
        #region VARIABLES
        private Dictionary<string, LarvaMaterialContainer>	_larvaMaterialContainers;
        private int																			_larvaMaterialContainersLoaded;
        #endregion

        #region CONSTRUCTORS
        public LarvaMaterialContainerManager()
        {
            _larvaMaterialContainers				= new Dictionary<string, LarvaMaterialContainer>();
            _larvaMaterialContainersLoaded	= 0;
        }
        #endregion

        #region PROPERTIES
        public int pLarvaMaterialContainersLoaded
        {
            get { return _larvaMaterialContainersLoaded; }
        }
        #endregion

        #region METHODS
        public void AddLarvaMaterialContainer(LarvaMaterialContainer newLarvaMaterialContainer, string larvaMaterialContainerName, CONTENT_POOLS contentPool)
        {
            // A duplicate name leaves the existing container in place. The one passed in is
            // dropped without being loaded, so a different file under the same name never replaces
            // it.
            if (_larvaMaterialContainers.ContainsKey(larvaMaterialContainerName))
            {
                return;
            }
            _larvaMaterialContainers.Add(larvaMaterialContainerName, newLarvaMaterialContainer);
            newLarvaMaterialContainer.LoadContent(contentPool);
            _larvaMaterialContainersLoaded++;
        }
        public LarvaMaterialContainer GetLarvaMaterialContainer(string larvaMaterialContainerName)
        {
            return _larvaMaterialContainers[larvaMaterialContainerName];
        }
        public void RemoveLarvaMaterialContainer(string larvaMaterialContainerName)
        {
             // Indexing first means an unknown name throws KeyNotFoundException before the
             // dictionary or the count changes.
             _larvaMaterialContainers[larvaMaterialContainerName].UnloadContent();
            _larvaMaterialContainers.Remove(larvaMaterialContainerName);
            _larvaMaterialContainersLoaded--;
        }
        #endregion
    }
}
