using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RalneVik.Start;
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
