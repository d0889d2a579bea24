/*
 * Shows one FiX movie as a game screen and moves its geometry between the movie and a buffer of
 * render data. Initialize registers one FiXRenderData in each of two lists, LoadContent creates
 * the movie from a content pool, and UnloadContent disposes it, so the movie exists only between
 * those two calls. Update advances the movie, and SaveAllObjects copies its mGameplay_ fields into
 * this screen's entry of a buffer. LoadAllObjects copies an entry back into the movie's mRender_
 * fields, and Render draws the movie. Commands from the movie script arrive in
 * EventHandler_OnFSCommand, which reads and writes shared ScriptSupport values and switches which
 * screen is ACTIVE.
 */
using FiX;
using FiX.Impl;
using RalneVik.Kernal.Enums;
using Microsoft.Xna.Framework;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.Kernal.Managers;
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RalneVik.Kernal.Components.SPO
{
    /// <summary>
    /// Is a type of GameSceen that draws a FiX movie
    /// </summary>
    public class FiXGameScreen : GameScreen
    {
        #region ACCESSORS
        /// <summary>
        /// Null until LoadContent runs, and null again after UnloadContent.
        /// </summary>
        public MovieInstance pMovieInstance
        {
            get { return _movie; }
        }
        #endregion
        #region ATTRIBUTES
        /// <summary>
        /// Store the FiX movie instance
        /// </summary>
        protected MovieInstance _movie;
        /// <summary>
        /// Store the Movie's name 
        /// </summary>
        protected string _movieName = "";
        /// <summary>
        /// Store the AS hanlder
        /// </summary>
        protected Type _FiXASHandle;
        #endregion
        #region CONSTRUCTORS/DESTRUCTORS
        /// <summary>
        /// Only stores the movie name and handle type; the movie itself is created later, when
        /// LoadContent passes both to MovieInstance.Create.
        /// </summary>
        public FiXGameScreen(int gamescreenId, GameScreen parentGameScreen, string name, System.Type handle): base(gamescreenId, parentGameScreen)
        {
            _movieName = name;
            _FiXASHandle = handle;
        }
        #endregion
        #region MYFUNC
        /// <summary>
        /// Builds a separate FiXRenderData for each of the two lists handed to the job manager, so
        /// the two sides never share one object. LoadAllObjects and SaveAllObjects later cast
        /// element [0] of this screen's list to FiXRenderData, which is the single entry added
        /// here.
        /// </summary>
        public override void Initialize()		{
			List<RenderData> renderData_Primary = new List<RenderData>();
			FiXRenderData fixRenderData_Primary = new FiXRenderData();
			fixRenderData_Primary.objId = 0;
			renderData_Primary.Add(fixRenderData_Primary);

			List<RenderData> renderData_Secondary = new List<RenderData>();
			FiXRenderData fixRenderData_Secondary = new FiXRenderData();
			fixRenderData_Secondary.objId = 0;
			renderData_Secondary.Add(fixRenderData_Secondary);

			ScreenManager.pJobManagerHandle.AddRenderDataToRenderBuffers(renderData_Primary, renderData_Secondary);

            base.Initialize();
        }
        public override void LoadContent(CONTENT_POOLS contentPool)
        {
            // The pool chooses which content manager loads the movie's assets.
            var contentManager = ContentPoolManager.GetContentManager(contentPool);
            _movie = MovieInstance.Create(_movieName, ScreenManager.pGraphicsDeviceHandle, contentManager, _FiXASHandle);
            _movie.UseMovieBackgroundColor = false;
            // Without this subscription, commands sent by the movie script would never reach
            // EventHandler_OnFSCommand; each new movie from LoadContent gets its own subscription.
            _movie.OnFSCommand += new FSCommandEventDelegate(this.EventHandler_OnFSCommand);

            base.LoadContent(contentPool);
        }
        public override void UnloadContent()
        {
            // After this, _movie is null, so any call that touches it (LoadAllObjects,
            // SaveAllObjects, the command handler, or Update and Render on an ACTIVE screen) must
            // wait until LoadContent creates a new movie.
            _movie.GeomBatch.Dispose();
            _movie = null;

            base.UnloadContent();
        }
        public override void LoadAllObjects(List<List<RenderData>> renderData)
        {
            // Reads the first entry of the list at index _screenId, and the cast requires it to be
            // a FiXRenderData. Each field below is copied only when the entry holds it, so a null
            // field leaves the movie's current mRender_ data unchanged.
            FiXRenderData renderData_FiX = (FiXRenderData)renderData[_screenId][0];
            if (renderData_FiX.mBatchesData != null)
            {
                int renderData_FiX_BatchesDataCount = renderData_FiX.mBatchesData.Length;
                // A new list is made only when the count differs, and the list is cleared and
                // refilled either way. With 5 ids in the entry and a list of 5, the same list is
                // reused; with 7, a new list with capacity 7 replaces it.
                if (_movie.GeomBatch.mRender_BatchesData == null || _movie.GeomBatch.mRender_BatchesData.Count != renderData_FiX_BatchesDataCount)
                {
                    _movie.GeomBatch.mRender_BatchesData = new List<int>(renderData_FiX_BatchesDataCount);
                }
                _movie.GeomBatch.mRender_BatchesData.Clear();
                for (int i = 0; i < renderData_FiX_BatchesDataCount; ++i)
                {
                    _movie.GeomBatch.mRender_BatchesData.Add(renderData_FiX.mBatchesData[i]);
                }
            }
            if (renderData_FiX.mColours != null)
            {
                // Every array below follows one pattern: keep the movie's array when the lengths
                // match, otherwise allocate one of the entry's length, then copy element by
                // element so the movie keeps its own array instance. For example, 4 colours into
                // an array of 4 overwrite it in place, while 6 colours replace it with a new array
                // of 6.
                if (_movie.GeomBatch.mRender_Colours == null || _movie.GeomBatch.mRender_Colours.Length != renderData_FiX.mColours.Length)
                {
                    _movie.GeomBatch.mRender_Colours = new Vector4[renderData_FiX.mColours.Length];
                }
                for (int i = 0; i < renderData_FiX.mColours.Length; ++i)
                {
                    _movie.GeomBatch.mRender_Colours[i] = renderData_FiX.mColours[i];
                }
            }
            if (renderData_FiX.mCxformAdds != null)
            {
                if (_movie.GeomBatch.mRender_CxformAdds == null || _movie.GeomBatch.mRender_CxformAdds.Length != renderData_FiX.mCxformAdds.Length)
                {
                    _movie.GeomBatch.mRender_CxformAdds = new Vector4[renderData_FiX.mCxformAdds.Length];
                }
                for (int i = 0; i < renderData_FiX.mCxformAdds.Length; ++i)
                {
                    _movie.GeomBatch.mRender_CxformAdds[i] = renderData_FiX.mCxformAdds[i];
                }
            }
            if (renderData_FiX.mCxformMuls != null)
            {
                if (_movie.GeomBatch.mRender_CxformMuls == null || _movie.GeomBatch.mRender_CxformMuls.Length != renderData_FiX.mCxformMuls.Length)
                {
                    _movie.GeomBatch.mRender_CxformMuls = new Vector4[renderData_FiX.mCxformMuls.Length];
                }
                for (int i = 0; i < renderData_FiX.mCxformMuls.Length; ++i)
                {
                    _movie.GeomBatch.mRender_CxformMuls[i] = renderData_FiX.mCxformMuls[i];
                }
            }
            if (renderData_FiX.mTextures != null)
            {
                if (_movie.GeomBatch.mRender_Textures == null || _movie.GeomBatch.mRender_Textures.Length != renderData_FiX.mTextures.Length)
                {
                    _movie.GeomBatch.mRender_Textures = new Texture2D[renderData_FiX.mTextures.Length];
                }
                for (int i = 0; i < renderData_FiX.mTextures.Length; ++i)
                {
                    _movie.GeomBatch.mRender_Textures[i] = renderData_FiX.mTextures[i];
                }
            }
            if (renderData_FiX.mTextureMatrices != null)
            {
                if (_movie.GeomBatch.mRender_TextureMatrices == null || _movie.GeomBatch.mRender_TextureMatrices.Length != renderData_FiX.mTextureMatrices.Length)
                {
                    _movie.GeomBatch.mRender_TextureMatrices = new Matrix[renderData_FiX.mTextureMatrices.Length];
                }
                for (int i = 0; i < renderData_FiX.mTextureMatrices.Length; ++i)
                {
                    _movie.GeomBatch.mRender_TextureMatrices[i] = renderData_FiX.mTextureMatrices[i];
                }
            }
            if (renderData_FiX.mXforms != null)
            {
                if (_movie.GeomBatch.mRender_Xforms == null || _movie.GeomBatch.mRender_Xforms.Length != renderData_FiX.mXforms.Length)
                {
                    _movie.GeomBatch.mRender_Xforms = new Matrix[renderData_FiX.mXforms.Length];
                }
                for (int i = 0; i < renderData_FiX.mXforms.Length; ++i)
                {
                    _movie.GeomBatch.mRender_Xforms[i] = renderData_FiX.mXforms[i];
                }
            }
            if (renderData_FiX.mVertices != null)
            {
                if (_movie.GeomBatch.mRender_Vertices == null || _movie.GeomBatch.mRender_Vertices.Length != renderData_FiX.mVertices.Length)
                {
                    _movie.GeomBatch.mRender_Vertices = new VertexPositionChunk2[renderData_FiX.mVertices.Length];
                }
                for (int i = 0; i < renderData_FiX.mVertices.Length; ++i)
                {
                    _movie.GeomBatch.mRender_Vertices[i] = renderData_FiX.mVertices[i];
                }
            }

            // These two values are copied in every case, even when each array above was null.
            _movie.GeomBatch.mRender_VertexAddPoint = renderData_FiX.mVertexAddPoint;
            _movie.GeomBatch.mRender_IsGeomUpdated = renderData_FiX.mIsGeomUpdated;

            base.LoadAllObjects(renderData);
        }
        public override void Render(GameTime gameTime, PresentationData presentationData)
        {
            // Only an ACTIVE screen draws its movie, but base.Render runs whatever the state.
            if (_screenState == GameScreenState.ACTIVE)
            {
                _movie.Draw();
            }

            base.Render(gameTime, presentationData);
        }
        public override void HandleInput()
        {
            base.HandleInput();
        }
        public override void Update(GameTime gameTime)
        {
            // A screen that is not ACTIVE leaves its movie where it was, with neither Update nor
            // matrix setup. SetupRenderMatrices runs after Update, so it works from the movie as
            // advanced this frame. base.Update runs in every state.
            if (_screenState == GameScreenState.ACTIVE)
            {
                // update the movie
                _movie.Update(gameTime);

                // setup matrices
                _movie.SetupRenderMatrices();
            }

            base.Update(gameTime);
        }
        public override void SaveAllObjects(List<List<RenderData>> renderData)
        {
            // Works like LoadAllObjects in the other direction: each mGameplay_ collection is
            // copied into this screen's entry, and an array in the entry is kept when its length
            // already matches. No source is checked for null here, so every mGameplay_ collection
            // must exist when this runs.
            FiXRenderData renderData_FiX = ((FiXRenderData)renderData[_screenId][0]);
            if (renderData_FiX.mBatchesData == null || renderData_FiX.mBatchesData.Length != _movie.GeomBatch.mGameplay_BatchesData.Count)
            {
                renderData_FiX.mBatchesData = new int[_movie.GeomBatch.mGameplay_BatchesData.Count];
            }
            for (int i = 0; i < _movie.GeomBatch.mGameplay_BatchesData.Count; ++i)
            {
                renderData_FiX.mBatchesData[i] = _movie.GeomBatch.mGameplay_BatchesData[i];
            }

            if (renderData_FiX.mColours == null || renderData_FiX.mColours.Length != _movie.GeomBatch.mGameplay_Colours.Length)
            {
                renderData_FiX.mColours = new Vector4[_movie.GeomBatch.mGameplay_Colours.Length];
            }
            for (int i = 0; i < _movie.GeomBatch.mGameplay_Colours.Length; ++i)
            {
                renderData_FiX.mColours[i] = _movie.GeomBatch.mGameplay_Colours[i];
            }

            if (renderData_FiX.mCxformAdds == null || renderData_FiX.mCxformAdds.Length != _movie.GeomBatch.mGameplay_CxformAdds.Length)
            {
                renderData_FiX.mCxformAdds = new Vector4[_movie.GeomBatch.mGameplay_CxformAdds.Length];
            }
            for (int i = 0; i < _movie.GeomBatch.mGameplay_CxformAdds.Length; ++i)
            {
                renderData_FiX.mCxformAdds[i] = _movie.GeomBatch.mGameplay_CxformAdds[i];
            }

            if (renderData_FiX.mCxformMuls == null || renderData_FiX.mCxformMuls.Length != _movie.GeomBatch.mGamplay_CxformMuls.Length)
            {
                renderData_FiX.mCxformMuls = new Vector4[_movie.GeomBatch.mGamplay_CxformMuls.Length];
            }
            for (int i = 0; i < _movie.GeomBatch.mGamplay_CxformMuls.Length; ++i)
            {
                renderData_FiX.mCxformMuls[i] = _movie.GeomBatch.mGamplay_CxformMuls[i];
            }

            if (renderData_FiX.mTextures == null || renderData_FiX.mTextures.Length != _movie.GeomBatch.mGameplay_Textures.Length)
            {
                renderData_FiX.mTextures = new Texture2D[_movie.GeomBatch.mGameplay_Textures.Length];
            }
            for (int i = 0; i < _movie.GeomBatch.mGameplay_Textures.Length; ++i)
            {
                renderData_FiX.mTextures[i] = _movie.GeomBatch.mGameplay_Textures[i];
            }

            if (renderData_FiX.mTextureMatrices == null || renderData_FiX.mTextureMatrices.Length != _movie.GeomBatch.mGameplay_TextureMatrices.Length)
            {
                renderData_FiX.mTextureMatrices = new Matrix[_movie.GeomBatch.mGameplay_TextureMatrices.Length];
            }
            for (int i = 0; i < _movie.GeomBatch.mGameplay_TextureMatrices.Length; ++i)
            {
                renderData_FiX.mTextureMatrices[i] = _movie.GeomBatch.mGameplay_TextureMatrices[i];
            }

            if (renderData_FiX.mXforms == null || renderData_FiX.mXforms.Length != _movie.GeomBatch.mGameplay_Xforms.Length)
            {
                renderData_FiX.mXforms = new Matrix[_movie.GeomBatch.mGameplay_Xforms.Length];
            }
            for (int i = 0; i < _movie.GeomBatch.mGameplay_Xforms.Length; ++i)
            {
                renderData_FiX.mXforms[i] = _movie.GeomBatch.mGameplay_Xforms[i];
            }

            if (renderData_FiX.mVertices == null || renderData_FiX.mVertices.Length != _movie.GeomBatch.mGameplay_Vertices.Length)
            {
                renderData_FiX.mVertices = new VertexPositionChunk2[_movie.GeomBatch.mGameplay_Vertices.Length];
            }
            for (int i = 0; i < _movie.GeomBatch.mGameplay_Vertices.Length; ++i)
            {
                renderData_FiX.mVertices[i] = _movie.GeomBatch.mGameplay_Vertices[i];
            }

            renderData_FiX.mVertexAddPoint = _movie.GeomBatch.mGameplay_VertexAddPoint;
            renderData_FiX.mIsGeomUpdated = _movie.GeomBatch.mGameplay_IsGeomUpdated;
            // Clearing the flag right after copying it means the entry reports true once for each
            // geometry change, and later saves report false until the movie sets the flag again.
            _movie.GeomBatch.mGameplay_IsGeomUpdated = false;

            base.SaveAllObjects(renderData);
        }
        /// <summary>
        /// Dispatches on the exact, case-sensitive command string. Commands that match no branch,
        /// and FillStaticData, do nothing here; the method is virtual, so a subclass can handle
        /// them, including FocusLost and FocusRegained sent below. Commands that answer the movie
        /// split Parameters on commas and write the answer into a movie variable with SetVariable.
        /// </summary>
        public virtual void EventHandler_OnFSCommand(object sender, FSCommandEventArgs fse)
        {
            if (fse.Command == "FillStaticData")
            {
            }
            else if (fse.Command == "ClearInventory")
            {
                ScriptSupport.inventory.Clear();
            }
            else if (fse.Command == "AddObjectToInventory")
            {
                ScriptSupport.inventory.Add(fse.Parameters);
            }
            else if (fse.Command == "DeleteObjectFromInventory")
            {
                ScriptSupport.inventory.Remove(fse.Parameters);
            }
            else if ((fse.Command == "IsObjectInInventory"))
            {
                // Parameters take the form "item,variable": with "key,hasKey", the movie variable
                // hasKey is set to whether "key" is in the inventory. Without a comma, vars[1]
                // throws IndexOutOfRangeException; GamePad uses the same layout, with vars[0]
                // naming a global property.
                string[] vars = fse.Parameters.Split(',');
                _movie.SetVariable(vars[1], ScriptSupport.inventory.Contains(vars[0]));
            }
            else if (fse.Command == "GamePad")
            {
                string[] vars = fse.Parameters.Split(',');
                _movie.SetVariable(vars[1], ScriptSupport.GetGlobalProperty(vars[0]));
            }
            else if (fse.Command == "ActivateParentGameScreen")
            {
                // Steps run in this order: this screen hides, the parent becomes ACTIVE, and then
                // the parent's handler receives FocusRegained with this screen's id, for example
                // "4" for screen 4. The parent must be a FiXGameScreen, or the cast throws
                // InvalidCastException.
                _screenState = GameScreenState.HIDDEN;
                _parentScreen.pScreenState = GameScreenState.ACTIVE;

                //Hardcoded FiXGameScreen event called. Parameter being the id of this screen as a string
                ((FiXGameScreen)_parentScreen).EventHandler_OnFSCommand(null, new FSCommandEventArgs("FocusRegained", _screenId.ToString()));
            }
            else if (fse.Command == "ActivateChildGameScreen")
            {
                bool found = false;
                // The id is parsed as a double and then truncated, because movie script sends
                // numbers like "3" or "3.0", with a dot whatever the culture. So "2.9" selects
                // screen 2.
                int childScreenId = (int)Convert.ToDouble(fse.Parameters, CultureInfo.InvariantCulture);
                // A linear search that stops at the first child with the id, so when ids repeat
                // only the first child is activated. This screen is hidden before it sends
                // FocusLost to its own handler with the child's id.
                for (int i = 0; i < _gameScreens.Count; ++i)
                {
                    if (_gameScreens[i].pScreenId == childScreenId) //fse.Parameters only grabs the id
                    {
                        _screenState = GameScreenState.HIDDEN;
                        _gameScreens[i].pScreenState = GameScreenState.ACTIVE;
                        found = true;
                        //Hardcoded FiXGameScreen event called. Parameter being the id of the child screen as a string
                        this.EventHandler_OnFSCommand(null, new FSCommandEventArgs("FocusLost", _gameScreens[i].pScreenId.ToString()));
                        break;
                    }
                }
                if (!found)
                {
                    // No screen's state has changed at this point, so this screen stays ACTIVE
                    // while the exception propagates to the movie's command dispatch.
                    throw new NotImplementedException("Child screen id not found!");
                }
            }
            else if (fse.Command == "ForceRenderChildGameScreen")
            {
                bool found = false;
                int childScreenId = (int)Convert.ToDouble(fse.Parameters, CultureInfo.InvariantCulture);
                for (int i = 0; i < _gameScreens.Count; ++i)
                {
                    if (_gameScreens[i].pScreenId == childScreenId) //fse.Parameters only grabs the id
                    {
                        // Unlike ActivateChildGameScreen, this screen is not hidden and no
                        // FocusLost is sent, so parent and child are both ACTIVE.
                        _gameScreens[i].pScreenState = GameScreenState.ACTIVE;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    throw new NotImplementedException("Child screen id not found!");
                }
            }
            else if (fse.Command == "SetLotusChakraLevel")
            {
                // The Set commands store values in static ScriptSupport fields, so a value set by
                // one screen's movie is what any other screen's Get command returns. Numbers are
                // truncated the same way as screen ids: "2.7" stores 2.
                ScriptSupport.lotusChakraLevel = (int)Convert.ToDouble(fse.Parameters, CultureInfo.InvariantCulture);
            }
            else if (fse.Command == "GetLotusChakraLevel")
            {
                string[] vars = fse.Parameters.Split(',');
                // The Get commands use vars[0] as the movie variable and send the stored int back
                // as a float.
                _movie.SetVariable(vars[0], (float)ScriptSupport.lotusChakraLevel);
            }
            else if (fse.Command == "SetControlsUIState")
            {
                ScriptSupport.controlsUIState = (int)Convert.ToDouble(fse.Parameters, CultureInfo.InvariantCulture);
            }
            else if (fse.Command == "GetControlsUIState")
            {
                string[] vars = fse.Parameters.Split(',');
                _movie.SetVariable(vars[0], (float)ScriptSupport.controlsUIState);
            }
            else if (fse.Command == "SetNextDialogueFrame")
            {
                ScriptSupport.nextDialogueFrame = (int)Convert.ToDouble(fse.Parameters, CultureInfo.InvariantCulture);
            }
            else if (fse.Command == "GetNextDialogueFrame")
            {
                string[] vars = fse.Parameters.Split(',');
                _movie.SetVariable(vars[0], (float)ScriptSupport.nextDialogueFrame);
            }
            else if (fse.Command == "SetNextHeadshotFrame")
            {
                ScriptSupport.nextHeadshotFrame = (int)Convert.ToDouble(fse.Parameters, CultureInfo.InvariantCulture);
            }
            else if (fse.Command == "GetNextHeadshotFrame")
            {
                string[] vars = fse.Parameters.Split(',');
                _movie.SetVariable(vars[0], (float)ScriptSupport.nextHeadshotFrame);
            }
            else if (fse.Command == "SetScreenFocusStatus")
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case; other text, such
                // as "1", throws FormatException.
                ScriptSupport.isScreenActive = Convert.ToBoolean(fse.Parameters);
            }
            else if (fse.Command == "GetScreenFocusStatus")
            {
                string[] vars = fse.Parameters.Split(',');
                _movie.SetVariable(vars[0], ScriptSupport.isScreenActive);
            }
            else if (fse.Command == "SetSceneAdvanceBoolean")
            {
                ScriptSupport.isReadyToAdvance = Convert.ToBoolean(fse.Parameters);
            }
            else if (fse.Command == "GetSceneAdvanceBoolean")
            {
                string[] vars = fse.Parameters.Split(',');
                _movie.SetVariable(vars[0], ScriptSupport.isReadyToAdvance);
            }
        }
        #endregion

    }
}
