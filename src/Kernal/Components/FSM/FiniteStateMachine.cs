/*
 * Keeps a set of named FiniteState objects, each bound to a GameScreen, and forwards the game
 * loop's lifecycle calls (content loading, update, render, object save and load) to whichever one
 * is current. Callers register states with AddState, link events to target states with
 * AddTransition, and choose the starting state with SetState; until a known state is set, the
 * forwarding methods do nothing. SendEvent only queues an event. ProcessEventQueue later resolves
 * the first queued event against the current state's transitions and switches with TransitTo,
 * which unloads the old state, frees the shared GAME_SCREEN content pool, then loads and
 * initializes the new one.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RalneVik.Kernal.Enums;
using RalneVik.Kernal.Components.SPO;
using RalneVik.Memory.Managers;
using RalneVik.Memory.Enums;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.Kernal.Components.FSM
{
    public class FiniteStateMachine
    {
        #region Fields

        /// <summary>
        /// Registered states keyed by the name given to AddState; every other method looks states
        /// up by that same name.
        /// </summary>
        private Dictionary<string, FiniteState> _states;

        #endregion

        #region Properties

        public string pCurrentStateName
        {
            get { return _currentStateName; }
        }
        /// <summary>
        /// Null before any SetState and empty after SetState with an unknown name; the forwarding
        /// methods treat both as having no current state.
        /// </summary>
        private string _currentStateName;

        private bool _initialized;

        private List<FSMEvent> _fsmEventQueue;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts with no states and no current state, so states and a starting state must be set
        /// before any forwarded call has an effect.
        /// </summary>
        public FiniteStateMachine()
        {
            _states = new Dictionary<string, FiniteState>();
            
            _currentStateName = null;

            _fsmEventQueue = new List<FSMEvent>();

            _initialized = false;
        }

        #endregion

        #region Public Methods

        public void Initialize()
        {
            // Only the current state is initialized here; a state switched to later is initialized
            // by TransitTo instead.
            if (_currentStateName != null && _currentStateName != string.Empty)
            {
                _states[_currentStateName].Initialize();
            }

            _initialized = true;
        }

        public void LoadContent()
        {
            if (_currentStateName != null && _currentStateName != string.Empty)
            {
                // Every state loads into the game screen pool, the same pool TransitTo frees on each
                // switch.
                _states[_currentStateName].LoadContent(CONTENT_POOLS.GAME_SCREEN);
            }
        }

        public void UnloadContent()
        {
            if (_currentStateName != null && _currentStateName != string.Empty)
            {
                _states[_currentStateName].UnloadContent();
            }
        }

        public void LoadAllObjects(List<List<RenderData>> renderData)
        {
            if (_currentStateName == null || _currentStateName == string.Empty)
            {
                return;
            }
            _states[_currentStateName].LoadAllObjects(renderData);
        }

        /// <param name="gameTime"></param>
        public void Render(GameTime gameTime, PresentationData presentationData)
        {
            if (_currentStateName == null || _currentStateName == string.Empty)
            {
                return;
            }
            _states[_currentStateName].Render(gameTime, presentationData);
        }

        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            if (_currentStateName == null || _currentStateName == string.Empty)
            {
                return;
            }
            _states[_currentStateName].Update(gameTime);
        }
        public void SaveAllObjects(List<List<RenderData>> renderData)
        {
            if (_currentStateName == null || _currentStateName == string.Empty)
            {
                return;
            }
            _states[_currentStateName].SaveAllObjects(renderData);
        }
        /// <param name="stateName"></param>
        public void AddState(string stateName, GameScreen masterGameScreen)
        {
            // Dictionary.Add throws ArgumentException on a name that is already registered, so
            // each state name can be added only once.
            _states.Add(stateName, new FiniteState(stateName, masterGameScreen));
        }

        /// <param name="newState"></param>
        public void SetState(string newState)
        {
            FiniteState stateForNewState;
            // An unknown name does not throw but leaves no current state; for example,
            // SetState("Missing") makes Update and Render return at once.
            if (_states.TryGetValue(newState, out stateForNewState))
            {
                _currentStateName = newState;
            }
            else
            {
                _currentStateName = string.Empty;
            }
        }

        public FiniteState GetCurrentState()
        {
            // Unlike the forwarding methods, this has no check for a missing state: an empty name
            // throws KeyNotFoundException and a null one throws ArgumentNullException.
            return _states[_currentStateName];
        }

        /// <param name="startState"></param>
        /// <param name="endState"></param>
        /// <param name="fsmEvent"></param>
        public void AddTransition(string startState, string endState, FSMEvent fsmEvent)
        {
            // Both names must be registered; the start state is checked first, so when both are
            // missing the exception names the start state.
            if (_states.ContainsKey(startState) && _states.ContainsKey(endState))
            {
                _states[startState].AddTransition(fsmEvent, endState);
            }
            else
            {
                if (!_states.ContainsKey(startState))
                    throw new ArgumentException("State " + startState + " does not exist for this object!");

                if (!_states.ContainsKey(endState))
                    throw new ArgumentException("State " + endState + " does not exist for this object!");
            }
        }

        public void RemoveTransition(string startState, string endState)
        {
            if (!_states.ContainsKey(startState))
                throw new ArgumentException("State " + startState + " does not exist for this object!");

            if (!_states.ContainsKey(endState))
                throw new ArgumentException("State " + endState + " does not exist for this object!");

            // Every event of the start state that leads to the end state is removed.
            foreach (FSMEvent fsmEvent in Enum.GetValues(typeof(FSMEvent)))
            {
                // HasTransition is checked first, so GetTransition is only asked about events the
                // start state has; transitions that lead to other states are kept.
                if (_states[startState].HasTransition(fsmEvent) && _states[startState].GetTransition(fsmEvent) == endState)
                    _states[startState].RemoveTransition(fsmEvent);
            }
        }

        /// <param name="fsmEvent"></param>
        public void SendEvent(FSMEvent fsmEvent)
        {
            // Queuing changes nothing by itself; the switch happens only when ProcessEventQueue
            // runs.
            _fsmEventQueue.Add(fsmEvent);
        }

        public bool PeekEventQueue()
        {
            return _fsmEventQueue.Count == 1;
        }

        public void ProcessEventQueue()
        {
            if (_fsmEventQueue.Count == 0)
                return;

            try
            {
                // Only the first queued event chooses the next state, and the Clear below drops
                // the rest; for example, sending Event_Back and then Event_StateComplete acts on
                // Event_Back alone.
                string nextState = _states[_currentStateName].GetTransition(_fsmEventQueue[0]);

                TransitTo(nextState);
            }
            finally
            {
                // Cleared after the switch, so events queued by the new state's LoadContent or
                // Initialize are discarded too, and also when the event has no transition, so a
                // failed event is not processed again.
                _fsmEventQueue.Clear();
            }
        }

        public void TransitTo(string nextState)
        {
            // A current state is required: with an empty name this lookup throws before anything
            // is unloaded or freed.
            _states[_currentStateName].UnloadContent();
            // The shared pool is freed after the old state unloads and before the new state loads,
            // so afterwards it holds only the new state's content.
            ContentPoolManager.FreeContentPool(CONTENT_POOLS.GAME_SCREEN);

            _states[nextState].LoadContent(CONTENT_POOLS.GAME_SCREEN);

            // Runs after LoadContent, so the state's content is already loaded when it
            // initializes.
            _states[nextState].Initialize();
            // The name changes last, so while the new state loads and initializes,
            // pCurrentStateName and GetCurrentState still refer to the old state.
            _currentStateName = nextState;
        }
        #endregion

    }
}
