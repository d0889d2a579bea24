/*
 * Wraps one skeleton asset loaded by file name. The name is kept from construction, LoadContent
 * resolves it through the pool's content manager, and pSkeleton exposes the result, which is null
 * before loading and after UnloadContent.
 */
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;

using RalneVik.Assets.Interfaces;

namespace RalneVik.Assets.Containers.Gameplay.Skeleton
{
    public sealed class SkeletonContainer : ISkeleton
    {
        #region VARIABLES
        private string        _fileName;
        /// <summary>
        /// Written out in full: there is no using for its namespace, and inside this namespace the
        /// bare name Skeleton would bind to the enclosing Gameplay.Skeleton namespace.
        /// </summary>
        private RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.Skeleton      _skeleton;
        #endregion

        #region CONSTRUCTORS
        public SkeletonContainer(string fileName)
        {
            _fileName     = fileName;
            _skeleton     = null;
        }
        #endregion

        #region PROPERTIES
        public RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.Skeleton pSkeleton
        {
            get { return _skeleton; }
        }
        #endregion

        #region METHODS
        public void LoadContent(CONTENT_POOLS contentPool)
        {
            _skeleton = ContentPoolManager.GetContentManager(contentPool).Load<RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.Skeleton>(_fileName);
        }
        public void UnloadContent()
        {
           _skeleton = null;
        }
        #endregion
    }
}
