using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RalneVik.Assets.Managers;
using RalneVik.Kernal.Managers;
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using RalneVik.MulticoreThreading.Managers;
using RalneVik.Start;
using RalneVik.ThreadingData.Buffers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalneVik.Tests
{
    /// <summary>
    /// The one graphics device the tests share: the program's own game, whose device is created
    /// once (under Xvfb) without running the start. A test thread takes the device through the
    /// shared-device stand-in before it draws and gives it back after.
    /// </summary>
    public static class TestDevice
    {
        static readonly Lazy<RalneVikGame> _game = new Lazy<RalneVikGame>(() =>
        {
            RalneVikGame game = new RalneVikGame();
            ((IGraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager))).CreateDevice();
            SharedGraphicsDevice.Give(game.GraphicsDevice);
            return game;
        });

        public static RalneVikGame Game { get { return _game.Value; } }
        public static GraphicsDeviceManager Manager { get { return (GraphicsDeviceManager)Game.Services.GetService(typeof(IGraphicsDeviceManager)); } }

        public static void Run(Action<GraphicsDevice> test)
        {
            GraphicsDevice device = Game.GraphicsDevice;
            SharedGraphicsDevice.Take(device);
            try { test(device); }
            finally { SharedGraphicsDevice.Give(device); }
        }

        /// <summary>
        /// Joins the managers a screen reaches as the start joins them, with pools rooted at
        /// Content, but starts no thread: the test drives the double buffer itself.
        /// </summary>
        public static void JoinScreens(AssetManager assets, DoubleBuffer doubleBuffer)
        {
            new ContentPoolManager(Game.Services);
            ContentPoolManager.GetContentManager(CONTENT_POOLS.GAME_SCREEN).RootDirectory = "Content";
            new ScreenManager(Manager, assets);
            ScreenManager.pJobManagerHandle = new JobManager(doubleBuffer, new AssetStreamThreadManager(),
                new RenderManager(Manager, null, doubleBuffer), new GameloopManager(null, null, doubleBuffer));
        }

        /// <summary>
        /// Hands out one frame's halves of the double buffer to the calling thread.
        /// </summary>
        public static void NextFrame(DoubleBuffer doubleBuffer, out RenderBuffer gameplay, out RenderBuffer render)
        {
            GameTime gameTime;
            doubleBuffer.GlobalStartDoubleBuffering(new GameTime());
            doubleBuffer.StartGameplayFrame(out gameplay, out gameTime);
            doubleBuffer.StartRenderFrame(out render, out gameTime);
        }

        /// <summary>
        /// Keys as MonoGame's desktop keyboard holds them: the list that Keyboard.GetState reads.
        /// </summary>
        public static void HoldKeys(params Keys[] keys)
        {
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new List<Keys>(keys) });
        }

        /// <summary>
        /// The thread a GameplayThreadManager or RenderingThreadManager runs its loop on.
        /// </summary>
        public static Thread LoopThread(object threadManager)
        {
            return (Thread)threadManager.GetType().BaseType.GetField("_runningThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(threadManager);
        }
    }
}
