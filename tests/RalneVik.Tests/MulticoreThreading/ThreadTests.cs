/*
 * Drives JobManager's double buffering for three frames with a screen that stamps a frame number
 * into the gameplay half and records what the render side reads back. It then checks that Reset
 * clears the screen's render data and that Abort ends the gameplay and render loop threads. A
 * second test pins down that Abort without Begin throws.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RalneVik.Assets.Managers;
using RalneVik.Kernal.Components.SPO;
using RalneVik.Kernal.Managers;
using RalneVik.MulticoreThreading.Managers;
using RalneVik.Presentation.Managers;
using RalneVik.ThreadingData.Buffers;
using RalneVik.ThreadingData.Buffers.Data;
using Xunit;

namespace RalneVik.Tests.MulticoreThreading
{
    public class ThreadTests
    {
        /// <summary>
        /// Gameplay writes its frame number into its half; render records what it loads.
        /// </summary>
        class FrameScreen : GameScreen
        {
            /// <summary>
            /// The two lists are the screen's halves of the double buffer, one render data each;
            /// Initialize registers them with the job manager.
            /// </summary>
            public List<RenderData> Primary = new List<RenderData> { new HiveUnskinnedRenderData() };
            public List<RenderData> Secondary = new List<RenderData> { new HiveUnskinnedRenderData() };
            public List<int> Loaded = new List<int>();
            int _frame;

            public FrameScreen() : base(0, null) { }

            public override void Initialize()
            {
                ScreenManager.pJobManagerHandle.AddRenderDataToRenderBuffers(Primary, Secondary);
                base.Initialize();
            }

            /// <summary>
            /// Each save bumps the counter, so the save on frame n writes n into the first entry.
            /// </summary>
            public override void SaveAllObjects(List<List<RenderData>> renderData) { renderData[_screenId][0].objId = ++_frame; }
            public override void LoadAllObjects(List<List<RenderData>> renderData) { Loaded.Add(renderData[_screenId][0].objId); }
        }

        [Fact]
        public void RenderLoadsWhatGameplaySavedTheFrameBeforeResetEmptiesBothHalvesAndAbortEndsBothLoops()
        {
            ScreenManager screenManager = new ScreenManager(TestDevice.Manager, new AssetManager());
            CameraManager cameraManager = new CameraManager();
            cameraManager.Initialize();
            DoubleBuffer doubleBuffer = new DoubleBuffer();
            GameloopManager gameloop = new GameloopManager(screenManager, cameraManager, doubleBuffer);
            RenderManager render = new RenderManager(TestDevice.Manager, screenManager, doubleBuffer);
            JobManager jobManager = new JobManager(doubleBuffer, new AssetStreamThreadManager(), render, gameloop);
            // The handle must be set before screenManager.Initialize, because the screen's
            // Initialize reaches the job manager through it.
            ScreenManager.pJobManagerHandle = jobManager;
            FrameScreen screen = new FrameScreen();
            screenManager.pFSM.AddState("Frames", screen);
            screenManager.pFSM.SetState("Frames");
            screenManager.Initialize();

            jobManager.Begin();
            for (int i = 0; i < 3; i++)
            {
                jobManager.BeginDoubleBuffering(new GameTime());
                jobManager.SynchronizeDoubleBuffering();
            }
            // Render lags gameplay by a frame: the first load sees the untouched -1, then the 1
            // and 2 saved one frame earlier, so the third save is never loaded within these three
            // frames.
            Assert.Equal(new[] { -1, 1, 2 }, screen.Loaded);

            jobManager.Reset();
            Assert.Empty(screen.Primary);
            Assert.Empty(screen.Secondary);

            jobManager.Abort();
            // Join with a five-second limit returns false if a loop is still running.
            Assert.True(TestDevice.LoopThread(gameloop).Join(5000));
            Assert.True(TestDevice.LoopThread(render).Join(5000));
        }

        [Fact]
        public void AbortBeforeBeginThrows()
        {
            DoubleBuffer doubleBuffer = new DoubleBuffer();
            JobManager jobManager = new JobManager(doubleBuffer, new AssetStreamThreadManager(),
                new RenderManager(null, null, doubleBuffer), new GameloopManager(null, null, doubleBuffer));
            Assert.Throws<System.NullReferenceException>(() => jobManager.Abort());
        }
    }
}
