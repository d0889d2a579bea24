/*
 * Forms a tree of screens in which each virtual lifecycle call (Initialize, LoadContent,
 * UnloadContent, LoadAllObjects, Render, Update, HandleInput, SaveAllObjects) is passed down to
 * the child screens in the order they were added. Subclasses override these methods to do their
 * own work and then call the base method, which carries the call on to their children. A screen
 * without a parent is ACTIVE and every child is HIDDEN, and Initialize restores that state each
 * time it runs.
 */
using System.Collections.Generic;
using RalneVik.Memory.Enums;
using Microsoft.Xna.Framework;
using RalneVik.Kernal.Enums;
using RalneVik.ThreadingData.Enums;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.Kernal.Components.SPO
{
    public abstract class GameScreen
    {
        /*** Protected Properties ***/
        protected int _screenId;
        protected GameScreen _parentScreen;
        /// <summary>
        /// Child screens, created empty by the constructor and filled only through
        /// AddChildGameScreen.
        /// </summary>
        protected GameScreenList _gameScreens;
        protected GameScreenState _screenState;

        /*** Public Properties ***/
        public GameScreenState pScreenState { get { return _screenState; } set { _screenState = value; } }
        public int pScreenId { get { return _screenId; } }

        /*** Constructor ***/
        public GameScreen(int gamescreenId, GameScreen parentGameScreen)
        {
            _screenId = gamescreenId;
            // A root screen (no parent) starts ACTIVE; every child starts HIDDEN.
            _screenState = parentGameScreen == null ? GameScreenState.ACTIVE : GameScreenState.HIDDEN;
            _parentScreen = parentGameScreen;
            _gameScreens = new GameScreenList();
        }

        /*** Public Methods ***/
        public virtual void Initialize()
        {
            // Resets whatever state was set through pScreenState since construction, so a
            // re-initialized screen goes back to ACTIVE if it is a root and HIDDEN otherwise.
            _screenState = _parentScreen == null ? GameScreenState.ACTIVE : GameScreenState.HIDDEN;
            for (int index = 0; index < _gameScreens.Count; index++)
            {
                _gameScreens[index].Initialize();
            }
        }
        public virtual void LoadContent(CONTENT_POOLS contentPool)
        {
            for (int index = 0; index < _gameScreens.Count; index++)
            {
                _gameScreens[index].LoadContent(contentPool);
            }
        }
        public virtual void UnloadContent()
        {
            for (int index = 0; index < _gameScreens.Count; index++)
            {
                _gameScreens[index].UnloadContent();
            }
        }
        public virtual void LoadAllObjects(List<List<RenderData>> renderData)
        {
            for (int index = 0; index < _gameScreens.Count; index++)
            {
                _gameScreens[index].LoadAllObjects(renderData);
            }
        }
        public virtual void Render(GameTime gameTime, PresentationData presentationData)
        {
            for (int index = 0; index < _gameScreens.Count; index++)
            {
                _gameScreens[index].Render(gameTime, presentationData);
            }
        }
        public virtual void Update(GameTime gameTime)
        {
            for (int index = 0; index < _gameScreens.Count; index++)
            {
                _gameScreens[index].Update(gameTime);
            }
        }
        public virtual void HandleInput()
        {
            for (int index = 0; index < _gameScreens.Count; index++)
            {
                _gameScreens[index].HandleInput();
            }
        }
        public virtual void SaveAllObjects(List<List<RenderData>> renderData)
        {
            for (int index = 0; index < _gameScreens.Count; index++)
            {
                _gameScreens[index].SaveAllObjects(renderData);
            }
        }
        public void AddChildGameScreen(GameScreen newGameScreen)
        {
            // The child is appended, so it receives every later lifecycle call after the children
            // added before it; its parent link and starting state come from its own constructor,
            // not from this call.
            _gameScreens.Add(newGameScreen);
        }
    }
}
