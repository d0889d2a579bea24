/*
 * Keeps one LarvaMaterial asset by file name. LoadContent fetches it from the content manager of
 * the chosen pool and pLarvaMaterial returns it, or null before loading. Unlike the other
 * containers here, UnloadContent also clears the stored file name.
 */
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using RalneVik.ExtendedFramework.Components.Rendering.Materials;

namespace RalneVik.Assets.Containers.Rendering.Materials
{
    public sealed class LarvaMaterialContainer
    {
        #region VARIABLES
        private string	       _fileName;
        private LarvaMaterial	_larvaMaterial;
        #endregion

        #region CONSTRUCTORS
        public LarvaMaterialContainer(string fileName)
        {
            _fileName		  = fileName;
            _larvaMaterial	= null;
        }
        #endregion

        #region PROPERTIES
        public LarvaMaterial pLarvaMaterial
        {
            get { return _larvaMaterial; }
        }
        #endregion

        #region METHODS
        public void LoadContent(CONTENT_POOLS contentPool)
        {
            _larvaMaterial = ContentPoolManager.GetContentManager(contentPool).Load<LarvaMaterial>(_fileName);
        }
        /// <summary>
        /// After this, a later LoadContent no longer has the original file name to load from.
        /// </summary>
        public void UnloadContent()
        {
            _fileName		   = "";
            _larvaMaterial = null;
        }
        #endregion
    }
}
