/*
 * Holds one SkinnedModel asset under the ISkinnedModel interface. The file name is stored at
 * construction, LoadContent loads it through the content manager picked by the pool, and
 * pSkinnedModel returns it, or null before LoadContent and after UnloadContent.
 */
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using RalneVik.ExtendedFramework.Components.Rendering.Models;
using RalneVik.Assets.Interfaces;

namespace RalneVik.Assets.Containers.Rendering.Models
{
   public sealed class SkinnedModelContainer : ISkinnedModel
    {
        #region VARIABLES
        private string       _fileName;
        private SkinnedModel _skinnedModel;
        #endregion

        #region CONSTRUCTORS
       public SkinnedModelContainer(string fileName)
        {
             _fileName	  = fileName;
             _skinnedModel  = null;
        }
        #endregion

        #region PROPERTIES
        public SkinnedModel pSkinnedModel
        {
            get { return _skinnedModel; }
        }
        #endregion

        #region METHODS
        public void LoadContent(CONTENT_POOLS contentPool)
        {
             _skinnedModel = ContentPoolManager.GetContentManager(contentPool).Load<SkinnedModel>(_fileName);
        }
        /// <summary>
        /// Only the reference is cleared and the file name is kept, so LoadContent can be called
        /// again to reload the same asset.
        /// </summary>
        public void UnloadContent()
        {
             _skinnedModel = null;
        }
        #endregion
    }
}
