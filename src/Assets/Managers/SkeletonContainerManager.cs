/*
 * Stores skeleton containers by name with a running count. AddSkeletonContainer loads a container
 * from the chosen pool only when the name is not yet used. GetSkeletonContainer returns the stored
 * container, and RemoveSkeletonContainer unloads, deletes and decrements; both throw
 * KeyNotFoundException for unknown names.
 */
using System.Collections.Generic;

using RalneVik.Memory.Enums;
using RalneVik.Assets.Containers.Gameplay.Skeleton;

namespace RalneVik.Assets.Managers
{
    internal sealed class SkeletonContainerManager
    {
        #region VARIABLES
        private Dictionary<string, SkeletonContainer>	_skeletonContainers;
        private int										_skeletonContainersLoaded;
        #endregion

        #region CONSTRUCTORS
        public SkeletonContainerManager()
        {
            _skeletonContainers			= new Dictionary<string, SkeletonContainer>();
            _skeletonContainersLoaded	= 0;
        }
        #endregion

        #region PROPERTIES
        public int pSkeletonContainersLoaded
        {
            get { return _skeletonContainersLoaded; }
        }
        #endregion

        #region METHODS
        public void AddSkeletonContainer(SkeletonContainer newSkeletonContainer, string skeletonContainerName, CONTENT_POOLS contentPool)
        {
            if (_skeletonContainers.ContainsKey(skeletonContainerName))
            {
                return;
            }
            // The dictionary entry is made before LoadContent runs, so a load that throws leaves a
            // stored container whose pSkeleton is null, and the count unchanged.
            _skeletonContainers.Add(skeletonContainerName, newSkeletonContainer);
            newSkeletonContainer.LoadContent(contentPool);
            _skeletonContainersLoaded++;
        }
        public SkeletonContainer GetSkeletonContainer(string skeletonContainerName)
        {
            // A null name makes the dictionary throw ArgumentNullException.
            return _skeletonContainers[skeletonContainerName];
        }
        public void RemoveSkeletonContainer(string skeletonContainerName)
        {
            _skeletonContainers[skeletonContainerName].UnloadContent();
            _skeletonContainers.Remove(skeletonContainerName);
            _skeletonContainersLoaded--;
        }
        #endregion
    }
}
