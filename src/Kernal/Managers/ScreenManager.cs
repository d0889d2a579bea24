/*
 * Forwards each lifecycle call to a finite state machine and exposes the job manager, graphics
 * device and asset manager through static properties that RenderableGameScreen reads directly. The
 * static fields are set by the constructor, except pJobManagerHandle, which is assigned from
 * outside, so all of them must be set before any screen uses them. Because they are static,
 * constructing a second instance overwrites the handles seen by every screen.
 */
using System.Collections.Generic;
using RalneVik.Assets.Managers;
using RalneVik.Gameplay.Managers;
using RalneVik.Kernal.Components.FSM;
using RalneVik.MulticoreThreading.Managers;
using RalneVik.Rendering.Managers;
using RalneVik.ThreadingData.Buffers.Data;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.Kernal.Managers
{
    public sealed class ScreenManager
    {
        /*** Private variables ***/
        private FiniteStateMachine _FSM;
        private static JobManager _jobManagerHandle;
        private static GraphicsDeviceManager _graphicsDeviceManager;
        private static AssetManager _assetManagerHandle;
        
        /*** Public Properties ***/
        public FiniteStateMachine pFSM { get { return _FSM; } }
        /// <summary>
        /// Assigned from outside; RenderableGameScreen.Initialize calls through it, so it must be
        /// set before Initialize reaches such a screen.
        /// </summary>
        public static JobManager pJobManagerHandle { get { return _jobManagerHandle; } set { _jobManagerHandle = value; } }
        /// <summary>
        /// Reads the device through the stored GraphicsDeviceManager, so it throws a null reference
        /// exception until a ScreenManager has been constructed.
        /// </summary>
        public static GraphicsDevice pGraphicsDeviceHandle { get { return _graphicsDeviceManager.GraphicsDevice; } }
        public static AssetManager pAssetManagerHandle { get { return _assetManagerHandle; } }

        /*** Static Constructor ***/
        static ScreenManager()
        {
        }

        /*** Constructor ***/
        public ScreenManager(GraphicsDeviceManager graphicsDeviceManager, AssetManager assetManagerHandle)
        {
            _graphicsDeviceManager = graphicsDeviceManager;
            _assetManagerHandle = assetManagerHandle;
            _FSM = new FiniteStateMachine();
            // Both scene graph managers receive the same asset manager through their static
            // properties; RenderableGameScreen.Initialize reads skeletons through
            // GameplaySceneGraphManager's.
            RenderingSceneGraphManager.pAssetManagerHandle = _assetManagerHandle;
            GameplaySceneGraphManager.pAssetManagerHandle = _assetManagerHandle;
        }

        /*** Public methods ***/
        public void Initialize()
        {
            _FSM.Initialize();
        }

        public void LoadContent()
        {
            _FSM.LoadContent();
        }

        public void UnloadContent()
        {
            _FSM.UnloadContent();
        }

        public void LoadAllObjects(List<List<RenderData>> renderData)
        {
            _FSM.LoadAllObjects(renderData);
        }

        public void Render(GameTime gameTime, PresentationData presentationData)
        {
            _FSM.Render(gameTime, presentationData);
        }

        public void Update(GameTime gameTime)
        {
            _FSM.Update(gameTime);
        }

        public void SaveAllObjects(List<List<RenderData>> renderData)
        {
            _FSM.SaveAllObjects(renderData);
        }
    }
}
