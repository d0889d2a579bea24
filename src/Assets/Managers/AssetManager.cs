/*
 * Gives the rest of the game one entry point to every asset bank. Each kind of asset has its own
 * manager held in a static field, and each instance method forwards to one of them. Add methods
 * wrap a file path in a new container and pass it on to be stored by name and loaded from the
 * given pool, Get methods look a container up by name, and Remove methods take it out of the bank.
 * Sound effects also route play, pause and resume of one shared instance, and the database methods
 * load player and team lists directly, without a bank.
 */
using RalneVik.Memory.Enums;
using RalneVik.ExtendedFramework.Components.Databases.Players;
using RalneVik.ExtendedFramework.Components.Databases.Teams;
using RalneVik.ExtendedFramework.Components.Gameplay.Animation;
using RalneVik.Assets.Containers.Rendering.Materials;
using RalneVik.Assets.Containers.Gameplay.Skeleton;
using RalneVik.Assets.Containers.Gameplay.Animation;
using RalneVik.Assets.Containers.Rendering.Models;
using RalneVik.Assets.Containers.Rendering.Effects;
using RalneVik.Assets.Containers.Rendering.Textures;
using RalneVik.Assets.Containers.Audio;
using RalneVik.Assets.Containers.Cinematics;


namespace RalneVik.Assets.Managers
{
   public class AssetManager
   {
        #region VARIABLES
        /// <summary>
        /// One manager per asset kind, shared by every instance of this class; the audio manager
        /// serves both songs and sound effects.
        /// </summary>
        private static ModelContainerManager _modelContainerManager;
        private static SkinnedModelContainerManager _skinnedModelContainerManager;
        private static EffectContainerManager _effectContainerManager;
        private static TextureContainerManager _textureContainerManager;
        private static AudioContainerManager _audioContainerManager;
        private static LarvaMaterialContainerManager   _larvaMaterialContainerManager;
        private static SkeletonContainerManager       _skeletonContainerManager;
        private static SkinnedAnimationsContainerManager	_skinnedAnimationsContainerManager;
        /// <summary>
        /// Unlike the others, this manager keeps no bank and only loads on request.
        /// </summary>
        private static DatabaseManager  _databaseManager;
        private static CinematicsContainerManager _cinematicsContainerManager;       
       #endregion


        #region CONSTRUCTORS/DESTRUCTORS
        /// <summary>
        /// The static managers are created once, the first time the class is used, so a second
        /// AssetManager finds every asset cached through the first.
        /// </summary>
        static AssetManager()
        {
            // Every manager starts empty, so a Get only succeeds after an Add for that name has
            // run.
            _modelContainerManager				= new ModelContainerManager();
            _skinnedModelContainerManager           = new SkinnedModelContainerManager();
            _effectContainerManager				= new EffectContainerManager();
            _textureContainerManager			= new TextureContainerManager();
            _audioContainerManager				= new AudioContainerManager();
            _larvaMaterialContainerManager  = new LarvaMaterialContainerManager();
			_skeletonContainerManager			= new SkeletonContainerManager();
			_skinnedAnimationsContainerManager	= new SkinnedAnimationsContainerManager();
			_databaseManager					= new DatabaseManager();
            _cinematicsContainerManager         = new CinematicsContainerManager();
        }
        #endregion

        #region METHODS


        #region MODEL MANAGER METHODS
        /// <summary>
        /// Looks the name up in the model bank, which is filled only through
        /// AddModelContainerToAssetBank.
        /// </summary>
        public ModelContainer GetModelContainerFromAssetBank(string modelContainerName)
        {
            return _modelContainerManager.GetModelContainer(modelContainerName);
        }

        public void AddModelContainerToAssetBank(string assetFilePath, string modelContainerName, CONTENT_POOLS contentPool)
        {
            // The container is built before the manager sees the name, so a fresh container is
            // created even when that name is already in the bank.
            _modelContainerManager.AddModelContainer(new ModelContainer(assetFilePath), modelContainerName, contentPool);
        }
        
        public void RemoveModelContainerFromAssetBank(string modelContainerName)
        {
            _modelContainerManager.RemoveModelContainer(modelContainerName);
        }
        #endregion

        #region SKINNEDMODEL MANAGER METHODS
        /// <summary>
        /// Throws KeyNotFoundException for a name not in the bank, because the manager reads its
        /// dictionary with the indexer. The returned container has already had LoadContent called
        /// on it.
        /// </summary>
        public SkinnedModelContainer GetSkinnedModelContainerFromAssetBank(string skinnedModelContainerName)
        {
            return _skinnedModelContainerManager.GetSkinnedModelContainer(skinnedModelContainerName);
        }

        public void AddSkinnedModelContainerToAssetBank(string assetFilePath, string skinnedModelContainerName, CONTENT_POOLS contentPool)
        {
            // If the name is already taken, the new container is ignored: it is neither stored nor
            // loaded, and the existing one stays.
            _skinnedModelContainerManager.AddSkinnedModelContainer(new SkinnedModelContainer(assetFilePath), skinnedModelContainerName, contentPool);
        }

        /// <summary>
        /// Unloads the container before forgetting it; an unknown name throws KeyNotFoundException.
        /// </summary>
        public void RemoveSkinnedModelContainerFromAssetBank(string skinnedModelContainerName)
        {
            _skinnedModelContainerManager.RemoveSkinnedModelContainer(skinnedModelContainerName);
        }
        #endregion

        #region EFFECT MANAGER METHODS
        /// <summary>
        /// An effect name that was never added throws KeyNotFoundException.
        /// </summary>
        public EffectContainer GetEffectContainerFromAssetBank(string effectContainerName)
        {
            return _effectContainerManager.GetEffectContainer(effectContainerName);
        }

        public void AddEffectContainerToAssetBank(string assetFilePath, string effectContainerName, CONTENT_POOLS contentPool)
        {
            // A duplicate effect name keeps the first container; this one is dropped unloaded.
            _effectContainerManager.AddEffectContainer(new EffectContainer(assetFilePath), effectContainerName, contentPool);
        }

        public void RemoveEffectContainerFromAssetBank(string effectContainerName)
        {
            // The effect container is unloaded, then removed; the name must exist.
            _effectContainerManager.RemoveEffectContainer(effectContainerName);
        }
        #endregion

        #region TEXTURE MANAGER METHODS
        public TextureContainer GetTextureContainerFromAssetBank(string textureContainerName)
        {
            // Returns the same shared container on every call, so all callers see one loaded
            // texture.
            return _textureContainerManager.GetTextureContainer(textureContainerName);
        }

        public void AddTextureContainerToAssetBank(string assetFilePath, string textureContainerName, CONTENT_POOLS contentPool)
        {
            // Re-adding a name that is already present does nothing; remove it first to load a
            // different file under it.
            _textureContainerManager.AddTextureContainer(new TextureContainer(assetFilePath), textureContainerName, contentPool);
        }

        public void RemoveTextureContainerFromAssetBank(string textureContainerName)
        {
            // Unloads and removes the texture container; throws KeyNotFoundException if the name
            // is unknown.
            _textureContainerManager.RemoveTextureContainer(textureContainerName);
        }
        #endregion

        #region AUDIO MANAGER METHODS

        #region SONG MANAGEMENT
        public SongContainer GetSongContainerFromAssetBank(string songContainerName)
        {
            // Throws KeyNotFoundException for a song name that was never added.
            return _audioContainerManager.GetSongContainer(songContainerName);
        }

        public void AddSongContainerToAssetBank(string assetFilePath, string songContainerName, CONTENT_POOLS contentPool)
        {
            // A song name already in the bank keeps its first container; this new one is never
            // loaded.
            _audioContainerManager.AddSongContainer(new SongContainer(assetFilePath), songContainerName, contentPool);
        }

        public void RemoveSongContainerFromAssetBank(string songContainerName)
        {
            // Unloads the song container, then deletes it and lowers the song count.
            _audioContainerManager.RemoveSongContainer(songContainerName);
        }
        #endregion

        #region SOUND EFFECT MANAGEMENT
        public SoundEffectContainer GetSoundEffectContainerFromAssetBank(string soundEffectContainerName)
        {
            // Throws KeyNotFoundException for an unknown sound effect name.
            return _audioContainerManager.GetSoundEffectContainer(soundEffectContainerName);
        }

        public void AddSoundEffectContainerToAssetBank(string assetFilePath, string soundEffectContainerName, CONTENT_POOLS contentPool)
        {
            // Only the first container added under a name is stored and loaded.
            _audioContainerManager.AddSoundEffectContainer(new SoundEffectContainer(assetFilePath), soundEffectContainerName, contentPool);
        }

        public void RemoveSoundEffectContainerFromAssetBank(string soundEffectContainerName)
        {
            _audioContainerManager.RemoveSoundEffectContainer(soundEffectContainerName);
        }

        /// <summary>
        /// The audio manager passes its shared instance field by reference to the container's Play,
        /// so whatever instance Play leaves there is the one the pause and resume methods below act
        /// on. An unknown name throws KeyNotFoundException.
        /// </summary>
        public void PlaySingletonSoundEffectInstance(string soundEffectContainerName, float volume, float pitch, float pan)
        {
            _audioContainerManager.PlaySingletonSoundEffectInstance(soundEffectContainerName, volume, pitch, pan);
        }

        /// <summary>
        /// Does nothing unless the shared instance exists, is not disposed and is currently
        /// playing.
        /// </summary>
        public void PauseSingletonSoundEffectInstance()
        {
            _audioContainerManager.PauseSingletonSoundEffectInstance();
        }

        /// <summary>
        /// Does nothing unless that instance exists, is not disposed and is currently paused.
        /// </summary>
        public void ResumeSingletonSoundEffectInstance()
        {
            _audioContainerManager.ResumeSingletonSoundEffectInstance();
        }
        #endregion

        #endregion

        #region LARVA MATERIAL MANAGER METHODS
        public LarvaMaterialContainer GetLarvaMaterialContainerFromAssetBank(string larvaMaterialContainerName)
        {
            // Throws KeyNotFoundException when no material container was added under this name.
            return _larvaMaterialContainerManager.GetLarvaMaterialContainer(larvaMaterialContainerName);
        }

        public void AddLarvaMaterialContainerToAssetBank(string assetFilePath, string larvaMaterialContainerName, CONTENT_POOLS contentPool)
        {
            // A name already in use keeps its existing material; this container is discarded
            // without loading.
            _larvaMaterialContainerManager.AddLarvaMaterialContainer(new LarvaMaterialContainer(assetFilePath), larvaMaterialContainerName, contentPool);
        }

        public void RemoveLarvaMaterialContainerFromAssetBank(string larvaMaterialContainerName)
        {
            // Unloading a material container also clears its file name, so it cannot be reloaded
            // with its original file afterwards.
            _larvaMaterialContainerManager.RemoveLarvaMaterialContainer(larvaMaterialContainerName);
        }
        #endregion

        #region SKELETON MANAGER METHODS
        public SkeletonContainer GetSkeletonContainerFromAssetBank(string skeletonContainerName)
        {
            // The returned container's pSkeleton was set by LoadContent when the name was first
            // added.
            return _skeletonContainerManager.GetSkeletonContainer(skeletonContainerName);
        }

        public void AddSkeletonContainerToAssetBank(string assetFilePath, string skeletonContainerName, CONTENT_POOLS contentPool)
        {
            // Ignored, without loading, if the skeleton name is already present.
            _skeletonContainerManager.AddSkeletonContainer(new SkeletonContainer(assetFilePath), skeletonContainerName, contentPool);
        }

        public void RemoveSkeletonContainerFromAssetBank(string skeletonContainerName)
        {
            _skeletonContainerManager.RemoveSkeletonContainer(skeletonContainerName);
        }
        #endregion

        #region SKINNED ANIMATIONS MANAGER METHODS
        public SkinnedAnimationDictionaryContainer GetSkinnedAnimationsContainerFromAssetBank(string skinnedAnimationsContainerName)
        {
            // Named for skinned animations, but returns the dictionary container; its
            // pSkinnedAnimationDictionary holds the loaded asset.
            return _skinnedAnimationsContainerManager.GetSkinnedAnimationDictionaryContainer(skinnedAnimationsContainerName);
        }

        public void AddSkinnedAnimationsContainerToAssetBank(string assetFilePath, string skinnedAnimationsContainerName, CONTENT_POOLS contentPool)
        {
            // Only a new name leads to a load; a repeated name leaves the existing dictionary in
            // place.
            _skinnedAnimationsContainerManager.AddSkinnedAnimationDictionaryContainer(new SkinnedAnimationDictionaryContainer(assetFilePath), skinnedAnimationsContainerName, contentPool);
        }

        public void RemoveSkinnedAnimationsContainerFromAssetBank(string skinnedAnimationsContainerName)
        {
            // After this, any caller still holding the container sees a null
            // pSkinnedAnimationDictionary.
            _skinnedAnimationsContainerManager.RemoveSkinnedAnimationDictionaryContainer(skinnedAnimationsContainerName);
        }
        #endregion

        #region CINEMATIC MANAGER METHODS
        public void AddCinematicContainerToAssetBank(string assetFilePath, string cinematicContainerName, CONTENT_POOLS contentPool)
        {
            // A cinematic name already in the bank keeps its first container.
            _cinematicsContainerManager.AddCinematicContainer(new CinematicContainer(assetFilePath), cinematicContainerName, contentPool);
        }

        public void RemoveCinematicContainerFromAssetBank(string cinematicContainerName)
        {
            _cinematicsContainerManager.RemoveCinematicContainer(cinematicContainerName);
        }

        public CinematicContainer GetCinematicContainerFromAssetBank(string cinematicContainerName)
        {
            // Throws KeyNotFoundException for an unknown cinematic name.
            return _cinematicsContainerManager.GetCinematicContainer(cinematicContainerName);
        }
        #endregion

        #region DATABASE METHODS
        /// <summary>
        /// Loads on every call instead of reading from a bank; whether repeated calls return the
        /// same list depends on the pool's content manager.
        /// </summary>
        public PlayerDataList GetPlayerList(string filename, CONTENT_POOLS contentPool)
        {
            return _databaseManager.GetPlayerList(filename, contentPool);
        }

        /// <summary>
        /// Same as GetPlayerList, but for team data.
        /// </summary>
        public TeamDataList GetTeamList(string filename, CONTENT_POOLS contentPool)
        {
            return _databaseManager.GetTeamList(filename, contentPool);
        }
        #endregion

        #endregion

    }
}
