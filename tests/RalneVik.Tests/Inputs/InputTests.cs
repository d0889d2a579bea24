/*
 * Drives the default action list from the desktop keyboard. TestDevice.HoldKeys sets which keys
 * read as down, and each Update runs one input frame, so the assertions after it see that frame's
 * state. Direction actions are collected as a set, the "A" button depends on the previous frame,
 * and the two analog vectors follow held keys. Dispose releases every key so a held key does not
 * carry into the next test.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RalneVik.Inputs.Components;
using RalneVik.Kernal.Managers;
using Xunit;

namespace RalneVik.Tests.Inputs
{
    /// <summary>
    /// The default actions over MonoGame's desktop keyboard, with no game pad attached.
    /// </summary>
    public class InputTests : System.IDisposable
    {
        /// <summary>
        /// The eight direction actions. The tests expect at most one of them pressed in any frame.
        /// </summary>
        static readonly string[] Directions = { "LUp", "LDown", "LLeft", "LRight", "LLeftUp", "LLeftDown", "LRightUp", "LRightDown" };
        /// <summary>
        /// xUnit creates a new instance for each test, so each test starts with a new manager and
        /// handler.
        /// </summary>
        readonly InputManager _input = new InputManager(PlayerIndex.One, InputManager.GetDefaultActionList());
        InputHandler Handler { get { return _input.pInputHandler; } }

        void Update(params Keys[] keys)
        {
            // The keys are set before the update so that this frame reads them.
            TestDevice.HoldKeys(keys);
            _input.Update(new GameTime());
        }

        string[] Pressed(IEnumerable<string> names)
        {
            // Keeps the names in their given order, dropping those the handler does not report
            // pressed.
            return names.Where(Handler.IsActionPressed).ToArray();
        }

        public void Dispose()
        {
            TestDevice.HoldKeys();
        }

        [Theory]
        [InlineData(new[] { Keys.W }, "LUp")]
        [InlineData(new[] { Keys.D }, "LRight")]
        [InlineData(new[] { Keys.W, Keys.A }, "LLeftUp")]
        [InlineData(new[] { Keys.S, Keys.D }, "LRightDown")]
        public void OneDirectionAtMostFromTheDirectionKeys(Keys[] keys, string direction)
        {
            // A diagonal such as W with A gives only the combined action, not LUp and LLeft as
            // well.
            Update(keys);
            Assert.Equal(new[] { direction }, Pressed(Directions));
        }

        [Fact]
        public void OppositeKeysCancel()
        {
            Update(Keys.A, Keys.D);
            Assert.Empty(Pressed(Directions));
            // With W and S cancelling, D alone is held, yet no direction action is reported at
            // all.
            Update(Keys.W, Keys.S, Keys.D);
            Assert.Empty(Pressed(Directions));
            Assert.Equal(new Vector2(1, 1), Handler.GetLeftAnalogVector());
        }

        [Fact]
        public void ButtonsCountOnlyOnTheFrameTheyAreFirstDown()
        {
            // K drives the "A" action. It counts on the first frame it is down and not on the
            // second, while the held W keeps LUp pressed on both frames.
            Update(Keys.K, Keys.W);
            Assert.True(Handler.IsActionPressed("A"));
            Update(Keys.K, Keys.W);
            Assert.False(Handler.IsActionPressed("A"));
            Assert.True(Handler.IsActionPressed("LUp"));
            // An empty frame releases K, so the next press counts again.
            Update();
            Update(Keys.K);
            Assert.True(Handler.IsActionPressed("A"));
        }

        [Fact]
        public void BothVectorsFollowHeldKeys()
        {
            // A and W give the left vector (-1, 1), with up as +Y. The arrow keys Down and Right
            // give the right vector (1, -1). The second frame shows the vectors hold while the
            // keys stay down.
            Update(Keys.A, Keys.W, Keys.Down, Keys.Right);
            Assert.Equal(new Vector2(-1, 1), Handler.GetLeftAnalogVector());
            Assert.Equal(new Vector2(1, -1), Handler.GetRightAnalogVector());
            Update(Keys.A, Keys.W, Keys.Down, Keys.Right);
            Assert.Equal(new Vector2(-1, 1), Handler.GetLeftAnalogVector());
            Assert.Equal(new Vector2(1, -1), Handler.GetRightAnalogVector());
        }

        [Fact]
        public void ActivePlayerSwitchesAndUnknownActionsThrow()
        {
            // The switch to player three shows on the handler only after an update. No pad is
            // connected for that index, and an unknown action name throws.
            _input.SetActivePlayerIndex(PlayerIndex.Three);
            Update();
            Assert.Equal(PlayerIndex.Three, Handler.pActivePlayerIndex);
            Assert.False(Handler.IsGamePadConnected());
            Assert.Throws<KeyNotFoundException>(() => Handler.IsActionPressed("Jump"));
        }
    }
}
