/*
 * Holds one skinned animation dictionary asset by file name. The constructor records the name,
 * LoadContent fetches the asset through the content manager of a chosen pool,
 * pSkinnedAnimationDictionary hands it out, and UnloadContent drops the reference. The property
 * returns null until LoadContent has run, and again after UnloadContent.
 */
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;

using RalneVik.ExtendedFramework.Components.Gameplay.Animation;
using RalneVik.Assets.Interfaces;

namespace RalneVik.Assets.Containers.Gameplay.Animation
{
    public sealed class SkinnedAnimationDictionaryContainer : ISkinnedAnimationDictionary
    {
        #region VARIABLES
        private string                    _fileName;
        private SkinnedAnimationDictionary _skinnedAnimationDictionary;
        #endregion

        #region CONSTRUCTORS
        public SkinnedAnimationDictionaryContainer(string fileName)
        {
            _fileName                           = fileName;
            _skinnedAnimationDictionary = null;
        }
        #endregion

        #region PROPERTIES
        public SkinnedAnimationDictionary pSkinnedAnimationDictionary
        {
            get { return _skinnedAnimationDictionary; }
        }
        #endregion

        #region METHODS
        public void LoadContent(CONTENT_POOLS contentPool)
        {
            _skinnedAnimationDictionary = ContentPoolManager.GetContentManager(contentPool).Load<SkinnedAnimationDictionary>(_fileName);
        }
        /// <summary>
        /// Clears only this reference and asks nothing of the content manager, so the loaded asset
        /// is not released here.
        /// </summary>
        public void UnloadContent()
        {
            _skinnedAnimationDictionary = null;
        }
        #endregion
    }
}
