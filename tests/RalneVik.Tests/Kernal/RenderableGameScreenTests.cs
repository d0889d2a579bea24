/*
 * Runs RenderableGameScreen over the InGame script on a test device. LoadContent runs the script
 * and fills the asset bank, and Initialize builds scene objects from the script's scene table.
 * Update and SaveAllObjects then write one render data entry per object into a buffer, and
 * LoadAllObjects and Render draw those entries. The first test checks the asset bank and the saved
 * data. The second draws into an offscreen target and samples pixels at projected world points.
 * TestDevice.NextFrame hands out both sides of the double buffer, so either side can be written
 * directly.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RalneVik.Assets.Managers;
using RalneVik.Kernal.Components.SPO;
using RalneVik.Kernal.Managers;
using RalneVik.Memory.Enums;
using RalneVik.Presentation.Managers;
using RalneVik.ThreadingData.Buffers;
using RalneVik.ThreadingData.Buffers.Data;
using Xunit;

namespace RalneVik.Tests.Kernal
{
    /// <summary>
    /// The program's in-game screen over its script and placeholder content, joined as the start
    /// joins it, with both halves of the double buffer driven from the test thread.
    /// </summary>
    public class RenderableGameScreenTests
    {
        readonly AssetManager _assets = new AssetManager();
        readonly DoubleBuffer _doubleBuffer = new DoubleBuffer();
        /// <summary>
        /// Id 0 and no parent make this a root screen running the InGame script.
        /// </summary>
        readonly RenderableGameScreen _screen = new RenderableGameScreen(0, null, "Content\\Scripts\\InGame.lua", null);
        RenderBuffer _gameplay, _render;

        public RenderableGameScreenTests()
        {
            TestDevice.JoinScreens(_assets, _doubleBuffer);
        }

        [Fact]
        public void ScriptFillsTheAssetBankInitializeBuildsOneEntryPerObjectAndUnloadEmptiesTheBank()
        {
            TestDevice.Run(device =>
            {
                _screen.LoadContent(CONTENT_POOLS.GAME_SCREEN);
                Assert.NotNull(_assets.GetModelContainerFromAssetBank("crate").pModel);
                Assert.NotNull(_assets.GetSkeletonContainerFromAssetBank("skaterSkeleton").pSkeleton);
                Assert.NotNull(_assets.GetSkinnedAnimationsContainerFromAssetBank("skaterAnimations").pSkinnedAnimationDictionary);

                // Another script run in between leaves its own scene table; Initialize builds this screen's.
                LiXManager.LoadScript("Data\\Scripts\\Scene.lua");
                _screen.Initialize();
                TestDevice.NextFrame(_doubleBuffer, out _gameplay, out _render);
                _screen.Update(new GameTime());
                _screen.SaveAllObjects(_gameplay.pRenderData);

                List<RenderData> saved = _gameplay.pRenderData[0];
                // The script places two objects, and the render side holds the same two entries.
                Assert.Equal(2, saved.Count);
                Assert.Equal(2, _render.pRenderData[0].Count);
                HiveUnskinnedRenderData crate = (HiveUnskinnedRenderData)saved[0];
                HiveSkinnedRenderData skater = (HiveSkinnedRenderData)saved[1];
                // The crate takes object id 0 and the skater id 1, matching their order in the
                // saved list.
                Assert.Equal(new[] { 0, 1 }, new[] { crate.objId, skater.objId });
                Assert.Equal(Vector3.Zero, crate.pWorldMatrix.Translation);
                Assert.Equal(new Vector3(-1400, 0, 0), skater.pWorldMatrix.Translation);
                // Both bones' absolute bind transforms and inverse bind poses cancel, the child's too.
                Assert.Equal(new[] { Matrix.Identity, Matrix.Identity }, skater.pSkinnedTransforms);

                _screen.UnloadContent();
                // After unloading, lookups by name throw KeyNotFoundException, for the effect as
                // well as the model.
                Assert.Throws<KeyNotFoundException>(() => _assets.GetModelContainerFromAssetBank("crate"));
                Assert.Throws<KeyNotFoundException>(() => _assets.GetEffectContainerFromAssetBank("hiveShader"));
            });
        }

        [Fact]
        public void RenderDrawsBothObjectsWithTheirTextureAndAMovedBoneMovesItsVertices()
        {
            TestDevice.Run(device =>
            {
                CameraManager cameras = new CameraManager();
                // The camera is initialized and updated before its view and projection are copied.
                cameras.Initialize();
                cameras.Update(new GameTime());
                PresentationData presentation = new PresentationData();
                presentation.cameraViewMatrix = CameraManager.pActiveCamera.pView;
                presentation.cameraProjectionMatrix = CameraManager.pActiveCamera.pProjection;

                _screen.LoadContent(CONTENT_POOLS.GAME_SCREEN);
                // The crate's mesh bone halves it.
                _assets.GetModelContainerFromAssetBank("crate").pModel.Root.Transform = Matrix.CreateScale(0.5f);
                _screen.Initialize();
                TestDevice.NextFrame(_doubleBuffer, out _gameplay, out _render);
                _screen.Update(new GameTime());
                // The data is saved straight into the render side so Draw can load it without a
                // swap.
                _screen.SaveAllObjects(_render.pRenderData);

                Color[] before = Draw(device, presentation);
                Viewport viewport = new Viewport(0, 0, 800, 480);
                // Projects a world point through the camera's matrices and reads the pixel in
                // row-major order, 800 pixels wide. For example, a point projected to (400.7,
                // 240.2) reads index 240 * 800 + 400.
                Color At(Color[] pixels, Vector3 world)
                {
                    Vector3 p = viewport.Project(world, presentation.cameraProjectionMatrix, presentation.cameraViewMatrix, Matrix.Identity);
                    return pixels[(int)p.Y * 800 + (int)p.X];
                }
                // The crate stands at the origin and the skater's box around (-300, 100, 300).
                Assert.Equal(Color.White, At(before, Vector3.Zero));
                Assert.Equal(Color.White, At(before, new Vector3(-300, 100, 300)));
                // The top-left pixel shows the clear color, so nothing was drawn there.
                Assert.Equal(Color.CornflowerBlue, before[0]);
                Assert.Equal(Color.CornflowerBlue, At(before, new Vector3(-400, 350, 300)));

                // The top bone carries the upper half of the skater's box 200 units up.
                ((HiveSkinnedRenderData)_render.pRenderData[0][1]).pSkinnedTransforms[1] = Matrix.CreateTranslation(0, 200, 0);
                Color[] after = Draw(device, presentation);
                Assert.Equal(Color.White, At(after, new Vector3(-400, 350, 300)));
                Assert.Equal(Color.White, At(after, Vector3.Zero));

                // The bone applies before the world matrix: the halved crate moves the whole 400 units.
                ((HiveUnskinnedRenderData)_render.pRenderData[0][0]).pWorldMatrix = Matrix.CreateTranslation(0, 0, -400);
                Color[] moved = Draw(device, presentation);
                Assert.Equal(Color.White, At(moved, new Vector3(0, 0, -400)));
                // Under world translation z = -400, the crate is drawn at -400. Had the 0.5 scale
                // applied after the translation, it would sit at 0.5 * -400 = -200, which stays
                // clear.
                Assert.Equal(Color.CornflowerBlue, At(moved, new Vector3(0, 0, -200)));

                _screen.UnloadContent();
            });
        }

        /// <summary>
        /// Each call makes a fresh 800×480 target with a 24-bit depth buffer and clears it to
        /// CornflowerBlue, so any pixel left uncovered reads as that color. It sets default depth
        /// testing and counter-clockwise culling, then loads the render side and renders.
        /// </summary>
        Color[] Draw(GraphicsDevice device, PresentationData presentation)
        {
            using (RenderTarget2D target = new RenderTarget2D(device, 800, 480, false, SurfaceFormat.Color, DepthFormat.Depth24))
            {
                device.SetRenderTarget(target);
                device.Clear(Color.CornflowerBlue);
                device.DepthStencilState = DepthStencilState.Default;
                device.RasterizerState = RasterizerState.CullCounterClockwise;
                _screen.LoadAllObjects(_render.pRenderData);
                _screen.Render(new GameTime(), presentation);
                // The target is unbound before its pixels are read back.
                device.SetRenderTarget(null);
                Color[] pixels = new Color[800 * 480];
                target.GetData(pixels);
                return pixels;
            }
        }
    }
}
