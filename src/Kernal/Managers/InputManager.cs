/*
 * Wraps one InputHandler that binds named actions to a gamepad button and a keyboard key for a
 * chosen player. The constructor builds the handler from a player index and an action map, and
 * GetDefaultActionList supplies a ready-made map. Update and SetActivePlayerIndex only forward to
 * that same handler.
 */
using System;
using System.Collections.Generic;
using RalneVik.Inputs.Components;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace RalneVik.Kernal.Managers
{
    /// <summary>
    /// Manage all the input for the game.
    /// </summary>
    public class InputManager
    {
        #region ACCESSORS
        /// <summary>
        /// Returns the one handler created in the constructor; it is never replaced.
        /// </summary>
        public InputHandler pInputHandler
        {
            get { return _inputHandler; }
        }
        #endregion
        #region ATTRIBUTES
        /// <summary>
        /// Holds our custom class for handling input.
        /// </summary>
        private InputHandler _inputHandler; 
        #endregion
        #region CONSTRUCTORS/DESTRUCTORS
        /// <summary>
        /// Initialize the InputManager to process input
        /// </summary>
        /// <param name="playerIndex">Current player's index used to determined which controller sends input</param>
        /// <param name="actionList">List of Actions and their control mappings</param>
        public InputManager(PlayerIndex playerIndex, Dictionary<string, InputHandler.Action> actionList)
        {
            // The action map is passed in as given, and the handler is built only once, here.
            _inputHandler = new InputHandler(playerIndex, actionList);
        }
        #endregion
        #region INTERFACE_FUNCTIONS
        public void Update(GameTime gameTime)
        {
            _inputHandler.Update();
        }
        #endregion
        #region HELPER_FUNCTIONS
        /// <summary>
        /// Stores the default hard-coded actions and buttons for control.
        /// </summary>
        static public Dictionary<string, InputHandler.Action> GetDefaultActionList()
        {
            // Builds a new dictionary on every call, so a caller can change its map without
            // affecting any other caller. Each key repeats the action's own name, and
            // Dictionary.Add throws ArgumentException on a repeated key, so a new entry needs a
            // name not already used above.
            var actionList = new Dictionary<string, InputHandler.Action>();
            actionList.Add("LUp", new InputHandler.Action("LUp", Buttons.LeftThumbstickUp, Keys.W));
            actionList.Add("LDown", new InputHandler.Action("LDown", Buttons.LeftThumbstickDown, Keys.S));
            actionList.Add("LLeft", new InputHandler.Action("LLeft", Buttons.LeftThumbstickLeft, Keys.A));
            actionList.Add("LRight", new InputHandler.Action("LRight", Buttons.LeftThumbstickRight, Keys.D));
            // These four reuse the button and key pairs of LUp, LDown, LLeft and LRight, so
            // LeftThumbstickUp with W is bound to both LUp and LLeftUp.
            actionList.Add("LLeftUp", new InputHandler.Action("LLeftUp", Buttons.LeftThumbstickUp, Keys.W));
            actionList.Add("LLeftDown", new InputHandler.Action("LLeftDown", Buttons.LeftThumbstickDown, Keys.S));
            actionList.Add("LRightUp", new InputHandler.Action("LRightUp", Buttons.LeftThumbstickLeft, Keys.A));
            actionList.Add("LRightDown", new InputHandler.Action("LRightDown", Buttons.LeftThumbstickRight, Keys.D));
            actionList.Add("RUp", new InputHandler.Action("RUp", Buttons.RightThumbstickUp, Keys.Up));
            actionList.Add("RDown", new InputHandler.Action("RDown", Buttons.RightThumbstickDown, Keys.Down));
            actionList.Add("RLeft", new InputHandler.Action("RLeft", Buttons.RightThumbstickLeft, Keys.Left));
            actionList.Add("RRight", new InputHandler.Action("RRight", Buttons.RightThumbstickRight, Keys.Right));
            // Triggers and shoulder buttons map to the matching left or right Control and Shift
            // keys, so each keeps its side on the keyboard.
            actionList.Add("LT", new InputHandler.Action("LT", Buttons.LeftTrigger, Keys.LeftControl));
            actionList.Add("RT", new InputHandler.Action("RT", Buttons.RightTrigger, Keys.RightControl));
            actionList.Add("LB", new InputHandler.Action("LB", Buttons.LeftShoulder, Keys.LeftShift));
            actionList.Add("RB", new InputHandler.Action("RB", Buttons.RightShoulder, Keys.RightShift));
            actionList.Add("A", new InputHandler.Action("A", Buttons.A, Keys.K));
            actionList.Add("B", new InputHandler.Action("B", Buttons.B, Keys.I));
            actionList.Add("X", new InputHandler.Action("X", Buttons.X, Keys.J));
            actionList.Add("Y", new InputHandler.Action("Y", Buttons.Y, Keys.L));
            actionList.Add("DPadLeft", new InputHandler.Action("DPadLeft", Buttons.DPadLeft, Keys.F1));
            actionList.Add("DPadRight", new InputHandler.Action("DPadRight", Buttons.DPadRight, Keys.F2));
            actionList.Add("DPadDown", new InputHandler.Action("DPadDown", Buttons.DPadDown, Keys.PageDown));
            actionList.Add("DPadUp", new InputHandler.Action("DPadUp", Buttons.DPadUp, Keys.PageUp));
            actionList.Add("Exit", new InputHandler.Action("Exit", Buttons.Back, Keys.Escape));
            actionList.Add("Start", new InputHandler.Action("Start", Buttons.Start, Keys.Enter));
            
            return actionList;
        }
        /// <summary>
        /// Sets the activer player index.
        /// </summary>
        public void SetActivePlayerIndex(PlayerIndex playerIndex)
        {
            // Only the player index changes; the action map stays the same.
            _inputHandler.SetActivePlayerIndex(playerIndex);
        }
        #endregion

    }
}
