/*
 * Keeps a registry of ModelContainers keyed by name, loads each one as it is added, and counts how
 * many are registered. Removing a name unloads its container and unregisters it.
 */
using System.Collections.Generic;

using RalneVik.Memory.Enums;
using RalneVik.Assets.Containers.Rendering.Models;

namespace RalneVik.Assets.Managers
{
    internal sealed class ModelContainerManager
    {

        #region Accessors

        public int pModelContainersLoaded
        {
            get { return _modelContainersLoaded; }
        }

        #endregion



        #region Members

        private Dictionary<string, ModelContainer> _modelContainers;

        /// <summary>
        /// Goes up on each accepted add and down on each remove, so it matches the number of
        /// registered containers.
        /// </summary>
        private int _modelContainersLoaded;

        #endregion

        #region Constructor

        public ModelContainerManager()
        {
            this._modelContainers = new Dictionary<string, ModelContainer>();
            this._modelContainersLoaded = 0;
        }

        #endregion

        #region Functions

        public void AddModelContainer(ModelContainer newModelContainer, string modelContainerName, CONTENT_POOLS contentPool)
        {
            // A duplicate name returns here, so the container passed in is neither stored nor
            // loaded, and the first one stays in place.
            if (this._modelContainers.ContainsKey(modelContainerName))
                return;

            this._modelContainers.Add(modelContainerName, newModelContainer);
            newModelContainer.LoadContent(contentPool);
            
            this._modelContainersLoaded++;
        }

        public ModelContainer GetModelContainer(string modelContainerName)
        {
            // An unknown name throws KeyNotFoundException; RemoveModelContainer fails the same way
            // before changing the count.
            return this._modelContainers[modelContainerName];
        }

        public void RemoveModelContainer(string modelContainerName)
        {
            this._modelContainers[modelContainerName].UnloadContent();
            this._modelContainers.Remove(modelContainerName);

            this._modelContainersLoaded--;
        }

        #endregion

    }
}
