/*
 * Wraps one XNA Model by content name and loads it from the content manager of the given pool;
 * pModel is null before LoadContent and after UnloadContent.
 */
using System;

using RalneVik.Memory.Managers;
using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.Assets.Containers.Rendering.Models
{
    public sealed class ModelContainer : Interfaces.IModel
    {
        public Model pModel
        {
            get { return _model; }
        }

        private string _fileName;
        private Model _model;

        public ModelContainer(string fileName)
        {
            this._fileName = fileName;
            this._model = null;
        }

        public void LoadContent(Memory.Enums.CONTENT_POOLS contentPool)
        {
            this._model = ContentPoolManager.GetContentManager(contentPool).Load<Model>(this._fileName);
        }

        /// <summary>
        /// Clears only this reference; the Model stays cached in the pool's content manager until
        /// that manager unloads.
        /// </summary>
        public void UnloadContent()
        {
            this._model = null;
        }
    }
}
