/*
 * Banks cinematic containers by name and counts them. AddCinematicContainer ignores a name already
 * present; otherwise it stores the container and then loads it from the given pool.
 * GetCinematicContainer and RemoveCinematicContainer index the dictionary directly, so both throw
 * KeyNotFoundException for an unknown name. Removal unloads the container before deleting it.
 */
using System.Collections.Generic;

using RalneVik.Memory.Enums;

using RalneVik.Assets.Containers.Cinematics;

namespace RalneVik.Assets.Managers
{
    internal sealed class CinematicsContainerManager
    {
        #region VARIABLES
        private Dictionary<string, CinematicContainer> _cinematicContainers = new Dictionary<string, CinematicContainer>();
        private int _cinematicContainersLoaded;
        #endregion

        #region PROPERTIES

        public int pCinematicContainersLoaded
        {
            get { return _cinematicContainersLoaded; }
        }
        #endregion

        #region CONSTRUCTORS
        public CinematicsContainerManager()
        {
            _cinematicContainers = new Dictionary<string, CinematicContainer>();
            _cinematicContainersLoaded = 0;
        }
        #endregion

        #region METHODS
        public void AddCinematicContainer(CinematicContainer newCinematicContainer, string cinematicContainerName, CONTENT_POOLS contentPool)
        {
            if (_cinematicContainers.ContainsKey(cinematicContainerName))
            {
                return;
            }
            _cinematicContainers.Add(cinematicContainerName, newCinematicContainer);
            newCinematicContainer.LoadContent(contentPool);
            // The count rises only when LoadContent returns, so a load that throws leaves the
            // entry stored but uncounted.
            _cinematicContainersLoaded++;
        }
        public void RemoveCinematicContainer(string cinematicContainerName)
        {
            _cinematicContainers[cinematicContainerName].UnloadContent();
            _cinematicContainers.Remove(cinematicContainerName);
            _cinematicContainersLoaded--;
        }
        public CinematicContainer GetCinematicContainer(string cinematicContainerName)
        {
            return _cinematicContainers[cinematicContainerName];
        }
        #endregion
    }
}
