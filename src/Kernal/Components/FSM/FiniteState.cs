using RalneVik.Kernal.Components.SPO;
using RalneVik.Kernal.Enums;
using RalneVik.ThreadingData.Buffers.Data;
using System;
using Microsoft.Xna.Framework;
using RalneVik.Memory.Enums;
using System.Collections.Generic;

namespace RalneVik.Kernal.Components.FSM
{
    /// <summary>
    /// Represent a finite state for our Finite State Manager
    /// </summary>
    public class FiniteState
    {
        private string _name;
        /// <summary>
        /// Holds all possible transitions from one state to another
        /// </summary>
        private Dictionary<FSMEvent, string> _transitions;
        /// <summary>
        /// Root to which all gamestates get added onto
        /// </summary>
        private GameScreen _root;

        /// <summary>
        /// Initilize the 'root' game screen to be used and pass from FSM
        /// </summary>
        /// <param name="masterGameScreen">The GameScreen handle used to create a state; can't be NULL</param>
        public FiniteState(string name, GameScreen masterGameScreen)
        {
            // Both the name and the root screen are required. Every lifecycle call below is
            // forwarded to _root without any null check.
            if (!String.IsNullOrEmpty(name))
            {
                _name = name;
            }
            else
            {
                throw new ArgumentNullException("NULL or empty string when attempting to create FSM state");
            }

            //Can't have a null screen from creating a state
            if (masterGameScreen != null)
            {
                _root = masterGameScreen;
            }
            else
            {
                throw new ArgumentNullException("NULL GameScreen ptr/handle when attempting to create FSM state");
            }

            _transitions = new Dictionary<FSMEvent, string>();
        }

        public void Initialize()
        {
            _root.Initialize();
        }

        public void LoadContent(CONTENT_POOLS contentPool)
        {
            _root.LoadContent(contentPool);
        }

        public void UnloadContent()
        {
            _root.UnloadContent();
        }

        public void LoadAllObjects(List<List<RenderData>> renderData)
        {
            _root.LoadAllObjects(renderData);
        }

        public void Render(GameTime gameTime, PresentationData presentationData)
        {
            _root.Render(gameTime, presentationData);
        }

        public void Update(GameTime gameTime)
        {
            // Input is handled before Update, so this frame's update sees this frame's input.
            _root.HandleInput();
            _root.Update(gameTime);
        }

        public void SaveAllObjects(List<List<RenderData>> renderData)
        {
            _root.SaveAllObjects(renderData);
        }

        /// <summary>
        /// A given event can map to only one target state. Adding the same event twice makes
        /// Dictionary.Add throw ArgumentException. The target state name is not checked here.
        /// </summary>
        public void AddTransition(FSMEvent fsmEvent, string stateName)
        {
            if (fsmEvent == FSMEvent.Event_Invalid)
            {
                throw new ArgumentOutOfRangeException("Event can't be invalid!");
            }
            _transitions.Add(fsmEvent, stateName);
        }

        /// <summary>
        /// Remove a transition based on an Event
        /// </summary>
        /// <param name="fsmEvent">Event to be removed</param>
        /// <returns>Whether or not removal succeeded</returns>
        public bool RemoveTransition(FSMEvent fsmEvent)
        {
            return _transitions.Remove(fsmEvent);
        }

        /// <summary>
        /// Returns if we have any transitions
        /// </summary>
        /// <returns>Whether or not we have any transitions</returns>
        public bool HasTransition()
        {
            return (_transitions.Count > 0);
        }

        /// <summary>
        /// Does a given FSMEvent exist as a transition?
        /// </summary>
        /// <param name="fsmEvent">Event to check against</param>
        /// <returns>Yes if that even exist, otherwise No</returns>
        public bool HasTransition(FSMEvent fsmEvent)
        {
            return _transitions.ContainsKey(fsmEvent);
        }

        /// <summary>
        /// Return what the FSMEvent will transit to
        /// </summary>
        /// <param name="fsmEvent">Event to check agaisnst</param>
        public string GetTransition(FSMEvent fsmEvent)
        {
            // Throws KeyNotFoundException when the event has no transition. Check
            // HasTransition(fsmEvent) first.
            return _transitions[fsmEvent];
        }

    }

}
