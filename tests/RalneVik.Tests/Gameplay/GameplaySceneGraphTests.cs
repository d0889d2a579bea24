/*
 * Runs the gameplay scene graph through a whole frame. A content pool manager and an asset manager
 * are created, a skeleton is registered under "bent", and the asset manager is handed to the scene
 * graph through a static handle before the manager is constructed. A skinned actor and an
 * unskinned actor are then added, updated and saved into render data slots, and the test checks
 * the world translations and each bone's skin transform.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RalneVik.Assets.Managers;
using RalneVik.Gameplay.Components.SceneGraph.SceneObject;
using RalneVik.Gameplay.Managers;
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.ThreadingData.Enums;
using Xunit;

namespace RalneVik.Tests.Gameplay
{
    public class GameplaySceneGraphTests
    {
        [Fact]
        public void SkinTransformIsTheInverseBindPoseTimesTheAbsoluteBindTransform()
        {
            new ContentPoolManager(new GameServiceContainer());
            AssetManager assets = new AssetManager();
            assets.AddSkeletonContainerToAssetBank("Data/Skeletons/bent", "bent", CONTENT_POOLS.GAME_SCREEN);
            GameplaySceneGraphManager.pAssetManagerHandle = assets;
            GameplaySceneGraphManager manager = new GameplaySceneGraphManager();
            manager.AddGameplayNode(RENDER_BUFFER_ID.OBJ_2, new SkinnedActor("bent", new Vector3(1, 2, 3)));
            manager.AddGameplayNode(RENDER_BUFFER_ID.OBJ_1, new UnskinnedActor(new Vector3(4, 5, 6)));
            // The unskinned entry is read from index 0 and the skinned entry (two bones) from
            // index 1. This matches OBJ_1 and OBJ_2, not the order the actors were added.
            List<RenderData> renderData = new List<RenderData> { new HiveUnskinnedRenderData(), new HiveSkinnedRenderData(2) };

            manager.Update(new GameTime());
            manager.SaveAllObjects(renderData);

            Assert.Equal(new Vector3(4, 5, 6), ((HiveUnskinnedRenderData)renderData[0]).pWorldMatrix.Translation);
            HiveSkinnedRenderData skinned = (HiveSkinnedRenderData)renderData[1];
            Assert.Equal(new Vector3(1, 2, 3), skinned.pWorldMatrix.Translation);
            Matrix turn = Matrix.CreateRotationZ(MathHelper.PiOver2);
            // XNA multiplies row vectors, so the leftmost matrix applies first: down 10, up 50,
            // then a quarter turn about Z.
            Matrix expected = Matrix.CreateTranslation(0, -10, 0) * Matrix.CreateTranslation(0, 50, 0) * turn;
            // The matrix indexer runs over all 16 elements. Four decimal places absorb the float
            // error of a PiOver2 rotation.
            for (int i = 0; i < 16; i++)
            {
                Assert.Equal(turn[i], skinned.pSkinnedTransforms[0][i], 4);
                Assert.Equal(expected[i], skinned.pSkinnedTransforms[1][i], 4);
            }
        }
    }
}
