using System;

using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.Assets.Containers.Rendering.Effects
{
    /// <summary>
    /// Holds one shader by file name, loaded from a chosen content pool; pEffect stays null until
    /// LoadContent runs.
    /// </summary>
    public sealed class EffectContainer : Interfaces.IEffect
    {
        public Effect pEffect
        {
            get { return _effect; }
        }

        private string _fileName;
        private Effect _effect;

        public EffectContainer(string fileName)
        {
            this._fileName = fileName; 
            this._effect = null;
        }

        public void LoadContent(Memory.Enums.CONTENT_POOLS contentPool)
        {
            // The pool's content manager loads the effect, so the same name in the same pool may
            // return a shared instance.
            this._effect = Memory.Managers.ContentPoolManager.GetContentManager(contentPool).Load<Effect>(this._fileName);
        }

        public void UnloadContent()
        {
            // Only clears the reference; the pool may share the effect with other containers and
            // frees it when it unloads.
            this._effect = null;
        }

    }
}
