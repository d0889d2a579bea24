using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RalneVik.ThreadingData.Buffers;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.MulticoreThreading.Managers
{
    /// <summary>
    /// Coordinates the gameplay and rendering loops over one shared DoubleBuffer; every call here
    /// forwards to the buffer or the two thread managers.
    /// </summary>
    public sealed class JobManager
    {
        private DoubleBuffer _doubleBuffer;
        private GameplayThreadManager _gameplayThreadManager;
        private RenderingThreadManager _renderingThreadManager;
        private AssetStreamThreadManager _assetStreamThreadManager;

        /// <summary>
        /// Setup all multithreading manager tasks and managers that are used to create double buffered threading
        /// </summary>
        /// <param name="doubleBuffer">Provides a threading and data transfer sychonization point to save/load the DoubleBuffer
        /// NOTE: This single object instance needs to be created ala: new DoubleBuffer() and needs to be instanced on both the
        /// RenderThread and the GameplayThread!</param>
        /// <param name="assetStreamThreadManager">Provides all Asset Streaming functionality - reading/loading bytes</param>
        /// <param name="renderThreadManager">Provides all Rendering functionality - RalneVik.Rendering</param>
        /// <param name="gameplayThreadManager">Provides all Hive-Mind/Gameplay functionality</param>
        public JobManager(DoubleBuffer doubleBuffer, AssetStreamThreadManager assetStreamThreadManager,
            RenderingThreadManager renderThreadManager, GameplayThreadManager gameplayThreadManager)
        {
            _doubleBuffer = doubleBuffer;
            _assetStreamThreadManager = assetStreamThreadManager;
            _renderingThreadManager = renderThreadManager;
            _gameplayThreadManager = gameplayThreadManager;
        }

        /// <summary>
        /// Called from the main thread each frame to hand the current GameTime to the buffer before
        /// the worker frames start.
        /// </summary>
        public void BeginDoubleBuffering(GameTime gameTime)
        {
            _doubleBuffer.GlobalStartDoubleBuffering(gameTime);
        }

        /// <summary>
        /// Pairs with BeginDoubleBuffering; the main thread waits here until both worker threads
        /// have submitted their frames.
        /// </summary>
        public void SynchronizeDoubleBuffering()
        {
            _doubleBuffer.GlobalSynchronize();
        }

        /// <summary>
        /// Gameplay is started before rendering, but each thread blocks in the buffer until a frame
        /// is handed out, so the order does not decide which runs first.
        /// </summary>
        public void Begin()
        {
            _gameplayThreadManager.StartOnNewThread();
            _renderingThreadManager.StartOnNewThread();
        }

        /// <summary>
        /// The buffer is reset before the managers drop their RenderBuffer references, so neither
        /// loop is handed a stale buffer after the reset.
        /// </summary>
        public void Reset()
        {
            _doubleBuffer.Reset();
            _gameplayThreadManager.Reset();
            _renderingThreadManager.Reset();
        }

        /// <summary>
        /// The threads are interrupted while possibly blocked inside the buffer; resetting the
        /// buffer first leaves it in a known state for a later Begin.
        /// </summary>
        public void Abort()
        {
            _doubleBuffer.Reset();
            _gameplayThreadManager.Abort();
            _renderingThreadManager.Abort();
        }

        /// <summary>
        /// Both lists are passed together so each half of the double buffer gets its own set of
        /// render data.
        /// </summary>
        public void AddRenderDataToRenderBuffers(List<RenderData> renderData1, List<RenderData> renderData2)
        {
            _doubleBuffer.AddRenderDataToRenderBuffers(renderData1, renderData2);
        }
    }
}
