/*
 * Builds a LogScreen tree: a root with two children, where the first child has one of its own.
 * Initialize on the root leaves the root active and every descendant hidden, even a child set
 * active first. LoadContent and Update reach each screen depth first, in the order the children
 * were added.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RalneVik.Kernal.Enums;
using RalneVik.Memory.Enums;
using Xunit;

namespace RalneVik.Tests.Kernal
{
    public class GameScreenTests
    {
        [Fact]
        public void TreeForwardsEachCallToChildrenInListOrderRootActiveChildrenHidden()
        {
            List<string> log = new List<string>();
            LogScreen root = new LogScreen("root", log);
            LogScreen first = new LogScreen("first", log, 1, root);
            LogScreen second = new LogScreen("second", log, 2, root);
            LogScreen grandchild = new LogScreen("grandchild", log, 3, first);
            root.AddChildGameScreen(first);
            root.AddChildGameScreen(second);
            first.AddChildGameScreen(grandchild);

            // Setting the child active before Initialize shows that Initialize sets it back to
            // hidden.
            first.pScreenState = GameScreenState.ACTIVE;
            root.Initialize();
            Assert.Equal(GameScreenState.ACTIVE, root.pScreenState);
            Assert.Equal(GameScreenState.HIDDEN, first.pScreenState);
            Assert.Equal(GameScreenState.HIDDEN, grandchild.pScreenState);

            log.Clear();
            root.LoadContent(CONTENT_POOLS.GAME_SCREEN);
            root.Update(new GameTime());
            Assert.Equal(new[] { "root.LoadContent", "first.LoadContent", "grandchild.LoadContent", "second.LoadContent",
                "root.Update", "first.Update", "grandchild.Update", "second.Update" }, log);
        }
    }
}
