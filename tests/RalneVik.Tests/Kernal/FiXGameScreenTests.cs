/*
 * Loads the title movie through FiXGameScreen on a test graphics device. The tests check what the
 * movie loader builds and what the screen does with it for a frame. The constructor joins the
 * screens to an asset manager and a double buffer through TestDevice, then attaches a child screen
 * that plays the same movie. Each test runs inside TestDevice.Run, loads content, may call
 * Initialize, and steps a frame with Update, SaveAllObjects and LoadAllObjects before
 * UnloadContent. One test instead loads a sound movie straight through a ContentManager, and
 * another sends script commands to the movie instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using FiX;
using FiX.Impl;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RalneVik.Assets.Managers;
using RalneVik.Kernal.Components.SPO;
using RalneVik.Kernal.Enums;
using RalneVik.Memory.Enums;
using RalneVik.Start;
using RalneVik.ThreadingData.Buffers;
using Xunit;

namespace RalneVik.Tests.Kernal
{
    /// <summary>
    /// The program's title movie played by FiXGameScreen.
    /// </summary>
    public class FiXGameScreenTests
    {
        readonly DoubleBuffer _doubleBuffer = new DoubleBuffer();
        /// <summary>
        /// Id 0 and no parent make this the root. The handler class is passed as a Type, not as an
        /// instance.
        /// </summary>
        readonly FiXGameScreen _parent = new FiXGameScreen(0, null, "Movies\\Title", typeof(TitleMovieHandler));
        readonly FiXGameScreen _child;

        public FiXGameScreenTests()
        {
            TestDevice.JoinScreens(new AssetManager(), _doubleBuffer);
            _child = new FiXGameScreen(1, _parent, "Movies\\Title", typeof(TitleMovieHandler));
            // Attaching the child lets ActivateChildGameScreen find it by id 1.
            _parent.AddChildGameScreen(_child);
        }

        [Fact]
        public void MovieLoadsEveryPartAndItsGeometryCrossesTheDoubleBuffer()
        {
            TestDevice.Run(device =>
            {
                _parent.LoadContent(CONTENT_POOLS.GAME_SCREEN);
                Movie movie = _parent.pMovieInstance.Movie;
                Assert.Equal(new Color(0, 0, 64, 255), movie.BackgroundColor);
                Assert.Equal(new[] { 800, 480 }, new[] { movie.Width, movie.Height });
                // Characters are read by list index, and index 6 holds ID 6, so the index lines up
                // with the character ID.
                CharacterShape bar = (CharacterShape)movie.Characters[2];
                Assert.Equal(new Vector4(1, 0.6f, 0, 1), bar.VertexSets[0].Color);
                Assert.Equal(new Vector2(400, 40), bar.VertexSets[0].Vertices[2].Position);
                CharacterText text = (CharacterText)movie.Characters[3];
                Assert.Equal("PRESS ENTER", text.InitialText);
                Assert.Equal(new Rectangle(200, 400, 400, 40), text.Bounds);
                Assert.Equal(CharacterText.Align.Center, text.Alignment);
                Assert.IsType<CharacterButton>(movie.Characters[4]);
                Assert.IsType<CharacterSound>(movie.Characters[5]);
                Assert.Equal(6, movie.Characters[6].ID);
                Assert.Equal(60, movie.MainSprite.Frames.Count);
                // Frame 0's second display command places character 2 at depth 2, 350 units down.
                // Frame 30 (below) removes depth 2 again.
                ControlCommandPlace place = (ControlCommandPlace)movie.MainSprite.Frames[0].Display[1];
                Assert.Equal(new[] { 2, 2 }, new[] { place.Depth, place.ID });
                Assert.Equal(350f, place.Matrix.ty);
                // Frame 0's fourth command is an action bound to the handler method OnTitleShown.
                Assert.Equal("OnTitleShown", ((ControlCommandAction)movie.MainSprite.Frames[0].Display[3]).Method.Name);
                Assert.Equal(2, ((ControlCommandRemove)movie.MainSprite.Frames[30].Display[0]).Depth);
                Assert.Equal(64, movie.Textures[1].OrigWidth);
                Assert.Equal("Title", movie.Strings[1]);

                _parent.Initialize();
                RenderBuffer gameplay, render;
                // Save and Load both use the gameplay side's list, so the batch can be checked
                // without swapping the buffers.
                TestDevice.NextFrame(_doubleBuffer, out gameplay, out render);
                _parent.Update(new GameTime());
                _parent.SaveAllObjects(gameplay.pRenderData);
                _parent.LoadAllObjects(gameplay.pRenderData);

                // Frame 0 places two rectangles: two batches of six vertices, the second moved to (200, 350).
                GeomBatch batch = _parent.pMovieInstance.GeomBatch;
                Assert.Equal(new List<int> { 6, 6 }, batch.mRender_BatchesData);
                Assert.Equal(12, batch.mRender_VertexAddPoint);
                // After Save then Load, the update flag is set on the render side and clear on the
                // gameplay side.
                Assert.True(batch.mRender_IsGeomUpdated);
                Assert.False(batch.mGameplay_IsGeomUpdated);
                Assert.Equal(new Vector3(200, 350, 0), batch.mRender_Xforms[1].Translation);
                // The second batch, offsets 6 to 11, holds the bar's vertices unchanged. Its
                // placement is kept only in mRender_Xforms[1].
                Assert.Equal(bar.VertexSets[0].Vertices, new ArraySegment<VertexPositionChunk2>(batch.mRender_Vertices, 6, 6));
                // Its action ran the handler's script.
                Assert.Equal(true, _parent.pMovieInstance.GetVariable("hasPuck"));
                _parent.UnloadContent();
            });
        }

        [Fact]
        public void SoundBankMovieLoadsItsAudioFromTheContentFolder()
        {
            TestDevice.Run(device =>
            {
                // The content root is Data/Movies. The loaded movie reports the asset name as its
                // AssemblyName, and its wave bank is already prepared.
                Movie movie = new ContentManager(TestDevice.Game.Services, Path.Combine("Data", "Movies")).Load<Movie>("Sound");
                Assert.Equal("Sound", movie.AssemblyName);
                Assert.True(movie.WaveBank.IsPrepared);
                Assert.NotNull(movie.SoundBank);
            });
        }

        [Fact]
        public void ScriptCommandsKeepInventoryValuesAndFocus()
        {
            TestDevice.Run(device =>
            {
                // Movie script writes numbers with a dot, also where the culture's decimal mark is a comma.
                CultureInfo culture = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                _parent.LoadContent(CONTENT_POOLS.GAME_SCREEN);
                MovieInstance movie = _parent.pMovieInstance;

                // Inventory commands take one name. IsObjectInInventory takes "name,variable" and
                // writes a bool into that movie variable.
                movie.FSCommand("ClearInventory", "");
                movie.FSCommand("AddObjectToInventory", "stick");
                movie.FSCommand("AddObjectToInventory", "helmet");
                movie.FSCommand("DeleteObjectFromInventory", "stick");
                movie.FSCommand("IsObjectInInventory", "stick,hasStick");
                movie.FSCommand("IsObjectInInventory", "helmet,hasHelmet");
                Assert.Equal(false, movie.GetVariable("hasStick"));
                Assert.Equal(true, movie.GetVariable("hasHelmet"));
                // Without a comma there is no variable name to read, so the split argument list is
                // indexed past its end.
                Assert.Throws<IndexOutOfRangeException>(() => movie.FSCommand("IsObjectInInventory", "helmet"));

                // The Get commands write the stored value into the movie variable named in the
                // argument.
                movie.FSCommand("SetLotusChakraLevel", "3.7");
                movie.FSCommand("GetLotusChakraLevel", "level");
                movie.FSCommand("SetSceneAdvanceBoolean", "true");
                movie.FSCommand("GetSceneAdvanceBoolean", "ready");
                // "GamePad" with "controlsUIState,ui" copies ScriptSupport.controlsUIState into
                // the variable ui.
                movie.FSCommand("GamePad", "controlsUIState,ui");
                Assert.Equal(3f, movie.GetVariable("level"));
                Assert.Equal(true, movie.GetVariable("ready"));
                Assert.Equal(ScriptSupport.controlsUIState, movie.GetVariable("ui"));
                // The focus status must parse as a bool, and "yes" does not.
                Assert.Throws<FormatException>(() => movie.FSCommand("SetScreenFocusStatus", "yes"));

                _parent.Initialize();
                // The argument "1.0" selects child id 1. The parent becomes hidden and the child
                // active, and the child's ActivateParentGameScreen reverses that.
                movie.FSCommand("ActivateChildGameScreen", "1.0");
                Assert.Equal(GameScreenState.HIDDEN, _parent.pScreenState);
                Assert.Equal(GameScreenState.ACTIVE, _child.pScreenState);
                _child.pMovieInstance.FSCommand("ActivateParentGameScreen", "");
                Assert.Equal(GameScreenState.ACTIVE, _parent.pScreenState);
                Assert.Equal(GameScreenState.HIDDEN, _child.pScreenState);
                // No child has id 7, which throws NotImplementedException.
                Assert.Throws<NotImplementedException>(() => movie.FSCommand("ActivateChildGameScreen", "7"));
                _parent.UnloadContent();
                CultureInfo.CurrentCulture = culture;
            });
        }
    }
}
