/*
 * Holds one XNA SoundEffect loaded by name from a chosen content pool and plays it through an
 * instance slot that the caller keeps. LoadContent must run before Play, because Play calls
 * CreateInstance on the loaded effect; after UnloadContent, pSoundEffect is null.
 */
using System;

using Microsoft.Xna.Framework.Audio;

namespace RalneVik.Assets.Containers.Audio
{
    public sealed class SoundEffectContainer : Interfaces.ISoundEffect
    {
        public SoundEffect pSoundEffect
        {
            get { return _soundEffect; }
        }

        private string _fileName = "";
        private SoundEffect _soundEffect;

        public SoundEffectContainer(string fileName)
        {
            this._fileName = fileName;
            this._soundEffect = null;
        }

        public void LoadContent(Memory.Enums.CONTENT_POOLS contentPool)
        {
            this._soundEffect = Memory.Managers.ContentPoolManager.GetContentManager(contentPool).Load<SoundEffect>(this._fileName);
        }

        public void UnloadContent()
        {
            this._soundEffect = null;
        }

        /// <summary>
        /// The caller owns the instance slot, and passing it by ref lets each call replace the
        /// sound before it, so one slot plays at most one sound at a time.
        /// </summary>
        public void Play(float volume, float pitch, float pan, ref SoundEffectInstance currentSoundEffectInstance)
        {
            if (currentSoundEffectInstance != null && !(currentSoundEffectInstance.IsDisposed))
            {
                currentSoundEffectInstance.Stop(true);
                currentSoundEffectInstance.Dispose();
            }

            currentSoundEffectInstance = this._soundEffect.CreateInstance();
            currentSoundEffectInstance.Volume = volume;
            currentSoundEffectInstance.Pitch = pitch;
            currentSoundEffectInstance.Pan = pan; 
            currentSoundEffectInstance.Play();
        }

    }
}
