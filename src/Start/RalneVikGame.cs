/*
 * XNA calls Initialize once, then Update and Draw in turn each frame, and this class ties those
 * calls to the job manager. Initialize builds the content pools, the managers and the shared
 * DoubleBuffer, registers the two screen states and their transitions, and then calls Begin on the
 * jobs. Update turns input into state-machine events and resets the jobs before any state change.
 * Draw hands the graphics device over for the frame and takes it back, and OnExiting aborts the
 * jobs before XNA's own exit handling.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RalneVik.Assets.Managers;
using RalneVik.Inputs.Components;
using RalneVik.Kernal.Components.FSM;
using RalneVik.Kernal.Components.SPO;
using RalneVik.Kernal.Enums;
using RalneVik.Kernal.Managers;
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using RalneVik.MulticoreThreading.Managers;
using RalneVik.Presentation.Managers;
using RalneVik.ThreadingData.Buffers;

namespace RalneVik.Start
{
    /// <summary>
    /// Creates the engine's managers and joins them: the title movie state and the scripted 3D
    /// in-game state, with gameplay and rendering on their own threads over one double buffer.
    /// </summary>
    public class RalneVikGame : Game
    {
        GraphicsDeviceManager _graphicsDeviceManager;
        ScreenManager _screenManager;
        CameraManager _cameraManager;
        /// <summary>
        /// Reads player one's input with the default action list; Update polls it first each frame.
        /// </summary>
        InputManager _inputManager;
        JobManager _jobManager;

        public ScreenManager pScreenManager { get { return _screenManager; } }
        public JobManager pJobManager { get { return _jobManager; } }

        public RalneVikGame()
        {
            _graphicsDeviceManager = new GraphicsDeviceManager(this);
        }

        protected override void Initialize()
        {
            // The instance is not kept; the pools are reached afterwards only through the static
            // GetContentManager calls.
            new ContentPoolManager(Services);
            ContentPoolManager.GetContentManager(CONTENT_POOLS.RESERVED).RootDirectory = "Content";
            ContentPoolManager.GetContentManager(CONTENT_POOLS.GAME_SCREEN).RootDirectory = "Content";

            _screenManager = new ScreenManager(_graphicsDeviceManager, new AssetManager());
            _cameraManager = new CameraManager();
            _cameraManager.Initialize();
            _inputManager = new InputManager(PlayerIndex.One, InputManager.GetDefaultActionList());

            // The same DoubleBuffer instance goes to both the RenderManager and the
            // GameloopManager, which is what joins the gameplay and render sides.
            DoubleBuffer doubleBuffer = new DoubleBuffer();
            _jobManager = new JobManager(doubleBuffer, new AssetStreamThreadManager(),
                new RenderManager(_graphicsDeviceManager, _screenManager, doubleBuffer),
                new GameloopManager(_screenManager, _cameraManager, doubleBuffer));
            // Set in ScreenManager's static property before any state is added or set.
            ScreenManager.pJobManagerHandle = _jobManager;

            FiniteStateMachine fsm = _screenManager.pFSM;
            // Title is built with the movie path Movies\Title and TitleMovieHandler as its handler
            // type; InGame is built with the InGame.lua script path.
            fsm.AddState("Title", new FiXGameScreen(0, null, "Movies\\Title", typeof(TitleMovieHandler)));
            fsm.AddState("InGame", new RenderableGameScreen(0, null, "Content\\Scripts\\InGame.lua", null));
            // Event_StateComplete leads from Title to InGame and Event_Back leads back; Update
            // sends each only when the current state has that transition.
            fsm.AddTransition("Title", "InGame", FSMEvent.Event_StateComplete);
            fsm.AddTransition("InGame", "Title", FSMEvent.Event_Back);
            fsm.SetState("Title");

            // Content is loaded and the screen manager initialized before Begin starts the jobs.
            _screenManager.LoadContent();
            _screenManager.Initialize();
            _jobManager.Begin();

            base.Initialize();
        }

        /// <summary>
        /// Between frames, while both threads wait in the buffer: input, then a state change.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Input is polled before the checks below, so IsActionPressed sees this frame's state.
            _inputManager.Update(gameTime);
            InputHandler input = _inputManager.pInputHandler;
            FiniteStateMachine fsm = _screenManager.pFSM;

            // The if-else chain means Exit wins over everything else in the same frame and Start
            // is checked before B, so at most one action acts per Update.
            if (input.IsActionPressed("Exit"))
                Exit();
            else if (input.IsActionPressed("Start") && fsm.GetCurrentState().HasTransition(FSMEvent.Event_StateComplete))
                fsm.SendEvent(FSMEvent.Event_StateComplete);
            else if (input.IsActionPressed("B") && fsm.GetCurrentState().HasTransition(FSMEvent.Event_Back))
                fsm.SendEvent(FSMEvent.Event_Back);

            if (fsm.PeekEventQueue())
            {
                // The new state registers its render data again in Initialize.
                _jobManager.Reset();
                // Reset runs before ProcessEventQueue, so the jobs are cleared before the state
                // changes.
                fsm.ProcessEventQueue();
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// One gameplay frame and one render frame; the render thread holds the device meanwhile.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Give and Take bracket the two job calls; base.Draw runs only after Take, once this
            // thread holds the device again.
            SharedGraphicsDevice.Give(GraphicsDevice);
            // Begin and Synchronize are always called as a pair within the same Draw.
            _jobManager.BeginDoubleBuffering(gameTime);
            _jobManager.SynchronizeDoubleBuffering();
            SharedGraphicsDevice.Take(GraphicsDevice);

            base.Draw(gameTime);
        }

        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            // The job manager is aborted before XNA's own exit handling runs.
            _jobManager.Abort();
            base.OnExiting(sender, args);
        }
    }
}
