/*
 * Runs Lua scripts through LiXManager and reads back what they leave in its LuaState, which is
 * reached through a static property. The scene script builds an asset list and a scene table. The
 * players script reads a player list that was set on the state before the script ran and writes
 * globals from it.
 */
using System.Collections.Generic;
using LiX;
using RalneVik.Assets.Managers;
using RalneVik.Kernal.Managers;
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using Microsoft.Xna.Framework;
using Xunit;

namespace RalneVik.Tests.Kernal
{
    public class LiXManagerTests
    {
        [Fact]
        public void LoadScriptExposesTheAssetAndSceneListsInScriptOrder()
        {
            LiXManager.LoadScript("Data\\Scripts\\Scene.lua");
            LuaState lua = LiXManager.pLuaState;

            List<HiveAssetData> assets = lua.HiveAssetDataList;
            // The asset list keeps the order in which the script declares assets.
            Assert.Equal(new[] { "SKELETON", "MODEL" }, assets.ConvertAll(a => a.GetAssetType()));
            Assert.Equal("Models\\Crate", assets[1].GetAssetFilePath());
            Assert.Equal("crate", assets[1].GetAssetContainerName());

            Dictionary<string, HiveSceneGraphData> scene = lua.HiveSceneGraphDataList;
            // The scene table's keys come back in script order.
            Assert.Equal(new[] { "skater1", "crate1" }, scene.Keys);
            Assert.Equal("SKINNED", scene["skater1"].GetSceneObjectType());
            Assert.Equal("skaterSkeleton", scene["skater1"].GetSkeletonName());
            // Material data is looked up by model container name first, then by mesh name.
            LarvaMaterialData body = scene["skater1"].GetLarvaMaterialData()["skater"]["Body"];
            Assert.Equal("skaterMaterial", body.GetLarvaMaterialName());
            Assert.Equal("flat", body.GetTextureContainerNames()["NORMAL_MAP"]);
            Assert.Equal("UNSKINNED", scene["crate1"].GetSceneObjectType());
            Assert.Equal("red", scene["crate1"].GetLarvaMaterialData()["crate"]["Box"].GetTextureContainerNames()["DIFFUSE_MAP"]);
        }

        [Fact]
        public void ScriptReadsThePlayerListSetBeforeItRuns()
        {
            new ContentPoolManager(new GameServiceContainer());
            LiXManager.pLuaState.HivePlayerDataList = new AssetManager().GetPlayerList("Content/Data/Databases/players", CONTENT_POOLS.GAME_SCREEN);
            LiXManager.LoadScript("Data/Scripts/Players.lua");

            // The player count global is compared as a double, 2.0.
            Assert.Equal(2.0, LiXManager.pLuaState.Globals["playerCount"].O);
            Assert.Equal("Aleksi", LiXManager.pLuaState.Globals["firstPlayer"].O);
        }
    }
}
