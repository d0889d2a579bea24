/*
 * Checks that ContentPoolManager keeps separate caches per pool: each pool has its own
 * ContentManager, and freeing one pool unloads only what that pool loaded.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RalneVik.ExtendedFramework.Components.Databases.Teams;
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using Xunit;

namespace RalneVik.Tests.Memory
{
    public class ContentPoolTests
    {
        [Fact]
        public void EachPoolHasItsOwnManagerAndFreeingOneUnloadsOnlyIt()
        {
            // The manager is constructed only for its side effect; the pools are then reached
            // through static calls.
            new ContentPoolManager(new GameServiceContainer());
            ContentManager reserved = ContentPoolManager.GetContentManager(CONTENT_POOLS.RESERVED);
            ContentManager gameScreen = ContentPoolManager.GetContentManager(CONTENT_POOLS.GAME_SCREEN);
            Assert.NotSame(reserved, gameScreen);
            // NUM_CONTENT_POOLS lies past the real pools, so it has no manager.
            Assert.Null(ContentPoolManager.GetContentManager(CONTENT_POOLS.NUM_CONTENT_POOLS));

            TeamDataList kept = reserved.Load<TeamDataList>("Content/Data/Databases/teams");
            TeamDataList freed = gameScreen.Load<TeamDataList>("Content/Data/Databases/teams");
            ContentPoolManager.FreeContentPool(CONTENT_POOLS.GAME_SCREEN);
            // The reserved pool still returns its cached object, while the freed pool loads a
            // fresh one.
            Assert.Same(kept, reserved.Load<TeamDataList>("Content/Data/Databases/teams"));
            Assert.NotSame(freed, gameScreen.Load<TeamDataList>("Content/Data/Databases/teams"));

            Assert.Throws<NullReferenceException>(() => ContentPoolManager.FreeContentPool(CONTENT_POOLS.NUM_CONTENT_POOLS));
        }
    }
}
