using System.Reflection;
using FiX;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RalneVik.Start;
using Xunit;

namespace RalneVik.Tests.Start
{
    public class StartTests
    {
        /// <summary>
        /// Keys stay held until the next call replaces them, so a frame with no keys releases them.
        /// </summary>
        static void Frame(RalneVikGame game, params Keys[] keys)
        {
            TestDevice.HoldKeys(keys);
            game.RunOneFrame();
        }

        [Fact]
        public void StartRunsTitleThenInGameAndBackAndQuitsWithBothThreadsEnded()
        {
            TestDevice.Run(device =>
            {
                RalneVikGame game = TestDevice.Game;
                Frame(game);
                Assert.Equal("Title", game.pScreenManager.pFSM.pCurrentStateName);
                // The title movie's first frame runs its script.
                Assert.Contains("puck", ScriptSupport.inventory);

                Frame(game, Keys.Enter);
                // The new state is only seen after one more frame.
                Frame(game);
                Assert.Equal("InGame", game.pScreenManager.pFSM.pCurrentStateName);

                Frame(game, Keys.I);
                Frame(game);
                Assert.Equal("Title", game.pScreenManager.pFSM.pCurrentStateName);
                Frame(game, Keys.Enter);
                Frame(game);
                Assert.Equal("InGame", game.pScreenManager.pFSM.pCurrentStateName);

                Frame(game, Keys.Escape);
                // What MonoGame's Run calls once its loop ends on Exit.
                typeof(Game).GetMethod("OnExiting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, new object[] { game, new ExitingEventArgs() });
                object job = game.pJobManager;
                foreach (string manager in new[] { "_gameplayThreadManager", "_renderingThreadManager" })
                {
                    object threadManager = job.GetType().GetField(manager, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(job);
                    Assert.True(TestDevice.LoopThread(threadManager).Join(5000));
                }
                // Releases all keys so later tests start with none held.
                TestDevice.HoldKeys();
            });
        }
    }
}
