/*
 * Keeps two named banks for audio, songs and sound effects, each with a count of entries, plus one
 * shared SoundEffectInstance. Add stores a container under a new name and then loads it from the
 * given pool. Get and Remove look names up directly, and Remove unloads before deleting. The
 * shared instance is passed by reference to a sound effect's Play, and the pause and resume
 * methods then act on whatever instance Play left there.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;

using RalneVik.Memory.Enums;
using RalneVik.Assets.Containers.Audio;

namespace RalneVik.Assets.Managers
{
    internal sealed class AudioContainerManager
    {
        #region VARIABLES
        private Dictionary<string, SongContainer>					_songContainers;
        private Dictionary<string, SoundEffectContainer>		_soundEffectContainers;

        /// <summary>
        /// Each count goes up only after a container is stored and loaded, and goes down after one
        /// is removed. It therefore matches its dictionary's Count as long as no call throws
        /// partway.
        /// </summary>
        private int																				_songContainersLoaded;
        private int																				_soundEffectContainersLoaded;

        /// <summary>
        /// Null until a Play assigns it; it is checked for null and disposal before every pause or
        /// resume.
        /// </summary>
        private SoundEffectInstance                       _singletonSoundEffectInstance;
        #endregion


        #region CONSTRUCTORS
        public AudioContainerManager()
        {
            _songContainers							= new Dictionary<string, SongContainer>();
            _soundEffectContainers				= new Dictionary<string, SoundEffectContainer>();

            _songContainersLoaded					= 0;
            _soundEffectContainersLoaded		= 0;

            _singletonSoundEffectInstance   = null;
        }
        #endregion

        #region PROPERTIES
        public int pSongsLoaded
        {
            get { return _songContainersLoaded; }
        }
        public int pSoundEffectsLoaded
        {
            get { return _soundEffectContainersLoaded; }
        }
        #endregion

        #region METHODS
        public void AddSongContainer(SongContainer newSongContainer, string songContainerName, CONTENT_POOLS contentPool)
        {
            // A repeated name returns early: the container passed in is neither stored nor loaded,
            // and the count is unchanged.
            if (_songContainers.ContainsKey(songContainerName))
            {
                return;
            }
            // The container is stored before it is loaded. If LoadContent throws, the name stays
            // in the bank with an unloaded container and the count is not raised.
            _songContainers.Add(songContainerName, newSongContainer);
            newSongContainer.LoadContent(contentPool);
            _songContainersLoaded++;
        }
        public void AddSoundEffectContainer(SoundEffectContainer newSoundEffectContainer, string soundEffectContainerName, CONTENT_POOLS contentPool)
        {
            if (_soundEffectContainers.ContainsKey(soundEffectContainerName))
            {
                return;
            }
            _soundEffectContainers.Add(soundEffectContainerName, newSoundEffectContainer);
            newSoundEffectContainer.LoadContent(contentPool);
            _soundEffectContainersLoaded++;
        }
        public void RemoveSongContainer(string songContainerName)
        {
            // The indexer throws KeyNotFoundException for an unknown name before anything changes,
            // so the count cannot drift on a bad name.
            _songContainers[songContainerName].UnloadContent();
            _songContainers.Remove(songContainerName);
            _songContainersLoaded--;
        }
        public void RemoveSoundEffectContainer(string soundEffectContainerName)
        {
             _soundEffectContainers[soundEffectContainerName].UnloadContent();
            _soundEffectContainers.Remove(soundEffectContainerName);
            _soundEffectContainersLoaded--;
        }
        public SongContainer GetSongContainer(string songContainerName)
        {
            return _songContainers[songContainerName];
        }
        public SoundEffectContainer GetSoundEffectContainer(string soundEffectContainerName)
        {
            return _soundEffectContainers[soundEffectContainerName];
        }

        public void PlaySingletonSoundEffectInstance(string soundEffectContainerName, float volume, float pitch, float pan)
        {
            // An unknown name throws KeyNotFoundException before Play is reached.
            _soundEffectContainers[soundEffectContainerName].Play(volume, pitch, pan, ref _singletonSoundEffectInstance);
        }

        public void PauseSingletonSoundEffectInstance()
        {
            // The State check keeps Pause from acting on a sound that is stopped or already
            // paused.
            if (_singletonSoundEffectInstance != null &&
                _singletonSoundEffectInstance.IsDisposed == false &&
                _singletonSoundEffectInstance.State == SoundState.Playing)
            {
                _singletonSoundEffectInstance.Pause();
            }
        }

        public void ResumeSingletonSoundEffectInstance()
        {
            // Resume is attempted only from Paused, so a stopped sound is not restarted here.
            if (_singletonSoundEffectInstance != null &&
               _singletonSoundEffectInstance.IsDisposed == false &&
               _singletonSoundEffectInstance.State == SoundState.Paused)
            {
                _singletonSoundEffectInstance.Resume();
            }
        }
        #endregion
    }
}
