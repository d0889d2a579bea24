/*
 * Maps one player's keyboard and gamepad input onto a caller-supplied dictionary of named actions,
 * and exposes the stick positions as vectors. Update must be called once per frame. It captures
 * fresh keyboard and gamepad state, recomputes every action's pIsPressed flag, and then stores
 * that state as the previous frame's. When a gamepad is connected, the stick-direction actions
 * come from the stick's angle in 45-degree sectors. Without a gamepad, the left-stick directions
 * come from held keys, while all other actions only fire on the frame their key or button goes
 * down.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace RalneVik.Inputs.Components
{
    public class InputHandler
    {
        public PlayerIndex pActivePlayerIndex { get { return _playerIndex; } }

        /// <summary>
        /// Binding of one named action to a gamepad button and a keyboard key; InputHandler looks
        /// actions up by dictionary key for queries but by pName inside Update, so the two should
        /// match.
        /// </summary>
        public class Action
        {
            public string pName;
            public Buttons pButton;
            public Keys pKey;
            /// <summary>
            /// Written only by InputHandler.Update and reflects the state as of the most recent
            /// call.
            /// </summary>
            public bool pIsPressed;
            /// <summary>
            /// Only ever reset to 0 by Update, on the frames when the action is not pressed.
            /// </summary>
            public float pPressTime;

            public Action(string name, Buttons button, Keys key)
            {
                pName = name;
                pButton = button;
                pKey = key;
            }
        }

        private KeyboardState _currentKeyState;
        /// <summary>
        /// Previous-frame states are what IsNewKeyPress and IsNewButtonPress compare against to
        /// detect the frame a key or button goes down.
        /// </summary>
        private KeyboardState _prevKeyState;
        private GamePadState _currentGamePadState;
        private GamePadState _prevGamePadState;
        private PlayerIndex _playerIndex;
        /// <summary>
        /// Held by reference, not copied, so entries the caller adds or edits later are seen by the
        /// next Update.
        /// </summary>
        private Dictionary<string, Action> _actionList;
        /// <summary>
        /// Scratch value shared by both stick branches of Update, holding the last computed stick
        /// angle in degrees, from -180 to 180.
        /// </summary>
        float stickAngle;
        /// <summary>
        /// Before the first Update the stored states are defaults, so IsGamePadConnected reports
        /// false and both analog getters fall back to reading keys.
        /// </summary>
        public InputHandler(PlayerIndex index, Dictionary<string, Action> actionList)
        {
            _playerIndex = index;
            _actionList = actionList;
        }

        /// <summary>
        /// Call once per frame before querying actions; calling it twice in one frame would make
        /// every edge-triggered action read as not pressed on the second call, since the previous
        /// state would already equal the current one.
        /// </summary>
        public void Update()
        {
            _currentKeyState = Keyboard.GetState();
            _currentGamePadState = GamePad.GetState(_playerIndex);
            // The connection check decides the mode for the whole frame, so stick-direction
            // actions ignore their keys whenever a pad is connected.
            if (IsGamePadConnected())
            {
                foreach (Action pAction in _actionList.Values)
                {
                    // Stick actions are recognised by name, not by their bound button or key, so
                    // renaming an entry moves it into the edge-triggered branch below.
                    if (pAction.pName == "LUp" || pAction.pName == "LDown" || pAction.pName == "LLeft" || pAction.pName == "LRight" || pAction.pName == "LLeftUp" || pAction.pName == "LLeftDown" || pAction.pName == "LRightUp" || pAction.pName == "LRightDown")
                    { //Left analog stick
                        _currentGamePadState.ThumbSticks.Left.Normalize();

                        if (_currentGamePadState.ThumbSticks.Left.X != 0 || _currentGamePadState.ThumbSticks.Left.Y != 0)
                        {
                            // Atan2 returns radians in -pi..pi, so after conversion 0 is right, 90
                            // is up, -90 is down and 180 is left; the angle depends only on
                            // direction, so any non-zero tilt counts.
                            stickAngle = MathHelper.ToDegrees((float)Math.Atan2(_currentGamePadState.ThumbSticks.Left.Y, _currentGamePadState.ThumbSticks.Left.X));

                            if (pAction.pName == "LRight")
                            {
                                // Each sector is 45 degrees wide and open at its lower bound,
                                // closed at its upper; the right sector is split into two ranges
                                // because it straddles 0.
                                if ((stickAngle > 0 && stickAngle <= 22.5f) || (stickAngle > -22.5f && stickAngle <= 0))
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "LUp")
                            {
                                if (stickAngle > 67.5f && stickAngle <= 112.5f)
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "LLeft")
                            {
                                if ((stickAngle > 157.5f && stickAngle <= 180.0f) || (stickAngle > -180.0f && stickAngle <= -157.5f))
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "LDown")
                            {
                                if (stickAngle > -112.5f && stickAngle <= -67.5f)
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "LLeftDown")
                            {
                                if (stickAngle > -157.5f && stickAngle <= -112.5f)
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "LLeftUp")
                            {
                                if (stickAngle > 112.5f && stickAngle <= 157.5f)
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "LRightUp")
                            {
                                // Example: a stick at (0.5, 0.5) gives atan2 of 45 degrees, which
                                // falls in (22.5, 67.5], so LRightUp is set and LRight and LUp are
                                // cleared.
                                if (stickAngle > 22.5f && stickAngle <= 67.5f)
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "LRightDown")
                            {
                                if (stickAngle > -67.5f && stickAngle <= -22.5f)
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                        }
                        else
                        {
                            // A centred stick clears every left-stick action, including diagonals.
                            pAction.pIsPressed = false;
                        }
                    }
                    else if (pAction.pName == "RUp" || pAction.pName == "RDown" || pAction.pName == "RLeft" || pAction.pName == "RRight")
                    {   //Right analog stick
                        _currentGamePadState.ThumbSticks.Right.Normalize();

                        if (_currentGamePadState.ThumbSticks.Right.X != 0 || _currentGamePadState.ThumbSticks.Right.Y != 0)
                        {
                            stickAngle = MathHelper.ToDegrees((float)Math.Atan2(_currentGamePadState.ThumbSticks.Right.Y, _currentGamePadState.ThumbSticks.Right.X));

                            // Only four right-stick sectors exist, so a right stick at 45 degrees
                            // lies between RRight's (-22.5, 22.5] and RUp's (67.5, 112.5] and
                            // leaves all four right actions false.
                            if (pAction.pName == "RRight")
                            {
                                if ((stickAngle > 0 && stickAngle <= 22.5f) || (stickAngle > -22.5f && stickAngle <= 0))
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "RUp")
                            {
                                if (stickAngle > 67.5f && stickAngle <= 112.5f)
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "RLeft")
                            {
                                if ((stickAngle > 157.5f && stickAngle <= 180.0f) || (stickAngle > -180.0f && stickAngle <= -157.5f))
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                            else if (pAction.pName == "RDown")
                            {
                                if (stickAngle > -112.5f && stickAngle <= -67.5f)
                                    pAction.pIsPressed = true;
                                else
                                    pAction.pIsPressed = false;
                            }
                        }
                        else
                        {
                            pAction.pIsPressed = false;
                        }
                    }
                    else if (IsNewKeyPress(pAction.pKey) || IsNewButtonPress(pAction.pButton))
                    {
                        // Edge-triggered: true only on the frame the key or the button goes from
                        // up to down, even when it is still held on later frames.
                        pAction.pIsPressed = true;
                    }
                    else
                    {
                        // Holding a key or button past its first frame lands here, clearing both
                        // the flag and the press time.
                        pAction.pIsPressed = false;
                        pAction.pPressTime = 0;
                    }
                }
            }
            else
            { //Keyboard state
                foreach (Action pAction in _actionList.Values)
                {
                    // Only the left-stick names are handled as held keys here; right-stick names
                    // such as RUp fall through to the edge-triggered branch when no pad is
                    // connected.
                    if (pAction.pName == "LUp" || pAction.pName == "LDown" || pAction.pName == "LLeft" || pAction.pName == "LRight" || pAction.pName == "LLeftUp" || pAction.pName == "LLeftDown" || pAction.pName == "LRightUp" || pAction.pName == "LRightDown")
                    { //If this is a directional key and it isn't analogged
                        if (pAction.pName == "LRight")
                        {
                            // Cardinal directions need their own key down and the other three up,
                            // so holding Left and Up sets neither LLeft nor LUp. Every lookup here
                            // throws KeyNotFoundException if LUp, LDown, LLeft or LRight is
                            // missing from the dictionary.
                            if (_currentKeyState.IsKeyDown(pAction.pKey) && ! _currentKeyState.IsKeyDown(_actionList["LUp"].pKey) &&
                                !_currentKeyState.IsKeyDown(_actionList["LDown"].pKey) && !_currentKeyState.IsKeyDown(_actionList["LLeft"].pKey))
                                pAction.pIsPressed = true;
                            else
                                pAction.pIsPressed = false;
                        }
                        else if (pAction.pName == "LUp")
                        {
                            if (_currentKeyState.IsKeyDown(pAction.pKey) && ! _currentKeyState.IsKeyDown(_actionList["LLeft"].pKey) &&
                                !_currentKeyState.IsKeyDown(_actionList["LDown"].pKey) && !_currentKeyState.IsKeyDown(_actionList["LRight"].pKey))
                                pAction.pIsPressed = true;
                            else
                                pAction.pIsPressed = false;
                        }
                        else if (pAction.pName == "LLeft")
                        {
                            if (_currentKeyState.IsKeyDown(pAction.pKey) && ! _currentKeyState.IsKeyDown(_actionList["LUp"].pKey) &&
                                !_currentKeyState.IsKeyDown(_actionList["LDown"].pKey) && !_currentKeyState.IsKeyDown(_actionList["LRight"].pKey))
                                pAction.pIsPressed = true;
                            else
                                pAction.pIsPressed = false;
                        }
                        else if (pAction.pName == "LDown")
                        {
                            if (_currentKeyState.IsKeyDown(pAction.pKey) && ! _currentKeyState.IsKeyDown(_actionList["LUp"].pKey) &&
                                !_currentKeyState.IsKeyDown(_actionList["LRight"].pKey) && !_currentKeyState.IsKeyDown(_actionList["LLeft"].pKey))
                                pAction.pIsPressed = true;
                            else
                                pAction.pIsPressed = false;
                        }
                        else if (pAction.pName == "LLeftUp")
                        {
                            // Diagonals need both of their keys down and the opposite two up; for
                            // example, Left and Up alone sets LLeftUp, while adding Right clears
                            // it.
                            if (_currentKeyState.IsKeyDown(_actionList["LLeft"].pKey) && _currentKeyState.IsKeyDown(_actionList["LUp"].pKey)
                                && !_currentKeyState.IsKeyDown(_actionList["LDown"].pKey) && !_currentKeyState.IsKeyDown(_actionList["LRight"].pKey))
                                pAction.pIsPressed = true;
                            else
                                pAction.pIsPressed = false;
                        }
                        else if (pAction.pName == "LLeftDown")
                        {
                            if (_currentKeyState.IsKeyDown(_actionList["LLeft"].pKey) && _currentKeyState.IsKeyDown(_actionList["LDown"].pKey)
                                && !_currentKeyState.IsKeyDown(_actionList["LUp"].pKey) && !_currentKeyState.IsKeyDown(_actionList["LRight"].pKey))
                                pAction.pIsPressed = true;
                            else
                                pAction.pIsPressed = false;
                        }
                        else if (pAction.pName == "LRightUp")
                        {
                            if (_currentKeyState.IsKeyDown(_actionList["LRight"].pKey) && _currentKeyState.IsKeyDown(_actionList["LUp"].pKey)
                                && !_currentKeyState.IsKeyDown(_actionList["LDown"].pKey) && !_currentKeyState.IsKeyDown(_actionList["LLeft"].pKey))
                                pAction.pIsPressed = true;
                            else
                                pAction.pIsPressed = false;
                        }
                        else if (pAction.pName == "LRightDown")
                        {
                            if (_currentKeyState.IsKeyDown(_actionList["LRight"].pKey) && _currentKeyState.IsKeyDown(_actionList["LDown"].pKey)
                                && !_currentKeyState.IsKeyDown(_actionList["LUp"].pKey) && !_currentKeyState.IsKeyDown(_actionList["LLeft"].pKey))
                                pAction.pIsPressed = true;
                            else
                                pAction.pIsPressed = false;
                        }
                    }
                    else if (IsNewKeyPress(pAction.pKey) || IsNewButtonPress(pAction.pButton))
                    {
                        pAction.pIsPressed = true;
                    }
                    else
                    {
                        pAction.pIsPressed = false;
                        pAction.pPressTime = 0;
                    }  
                }
            }

            // Saved last, after all comparisons, so the next Update compares against this frame;
            // saving earlier would make every new press undetectable.
            _prevKeyState = _currentKeyState;
            _prevGamePadState = _currentGamePadState;
        }

        public bool IsActionPressed(string name)
        {
            // Throws KeyNotFoundException for a name not in the dictionary.
            return _actionList[name].pIsPressed;
        }

        /// <summary>
        /// Returns 0 for any name without looking it up, so unlike IsActionPressed it does not
        /// throw on unknown names.
        /// </summary>
        public float GetActionPressTime(string name)
        {
            return 0f;
        }

        bool IsNewKeyPress(Keys key)
        {
            // True only on the down transition, not while held.
            return (_currentKeyState.IsKeyDown(key) && _prevKeyState.IsKeyUp(key));
        }

        bool IsNewButtonPress(Buttons button)
        {
            return (_currentGamePadState.IsButtonDown(button) && _prevGamePadState.IsButtonUp(button));
        }

        /// <summary>
        /// Reads the state captured by the last Update, not the live device.
        /// </summary>
        public bool IsGamePadConnected()
        {
            if (_currentGamePadState.IsConnected)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the raw thumbstick when a pad is connected; otherwise each axis is -1, 0 or 1
        /// from the held keys, with Y positive for up to match the stick.
        /// </summary>
        public Vector2 GetLeftAnalogVector()
        {
            Vector2 vect = Vector2.Zero;
            if (IsGamePadConnected())
            {
                vect = _currentGamePadState.ThumbSticks.Left;
            }
            else
            {
                // left x-axis
                if (_currentKeyState.IsKeyDown(_actionList["LLeft"].pKey))
                {
                    // Left is checked first, so holding both Left and Right gives -1.
                    vect.X = -1;
                }
                else if (_currentKeyState.IsKeyDown(_actionList["LRight"].pKey))
                {
                    vect.X = 1;
                }
                // left y-axis
                if (_currentKeyState.IsKeyDown(_actionList["LUp"].pKey))
                {
                    // Up takes priority over Down in the same way; with two axes held the vector
                    // is (±1, ±1), length about 1.414, not normalised.
                    vect.Y = 1;
                }
                else if (_currentKeyState.IsKeyDown(_actionList["LDown"].pKey))
                {
                    vect.Y = -1;
                }
            }
            return vect;
        }

        /// <summary>
        /// Same rules as GetLeftAnalogVector but for the right stick and its RLeft, RRight, RUp and
        /// RDown keys, which must be in the dictionary when no pad is connected.
        /// </summary>
        public Vector2 GetRightAnalogVector()
        {
            Vector2 vect = Vector2.Zero;
            if (IsGamePadConnected())
            {
                vect = _currentGamePadState.ThumbSticks.Right;
            }
            else
            {
                // right x-axis
                if (_currentKeyState.IsKeyDown(_actionList["RLeft"].pKey))
                {
                    vect.X = -1;
                }
                else if (_currentKeyState.IsKeyDown(_actionList["RRight"].pKey))
                {
                    vect.X = 1;
                }
                // right y-axis
                if (_currentKeyState.IsKeyDown(_actionList["RUp"].pKey))
                {
                    vect.Y = 1;
                }
                else if (_currentKeyState.IsKeyDown(_actionList["RDown"].pKey))
                {
                    vect.Y = -1;
                }
            }
            return vect;
        }

        /// <summary>
        /// Takes effect at the next Update; that first comparison uses the previous gamepad state
        /// read from the old player's pad.
        /// </summary>
        public void SetActivePlayerIndex(PlayerIndex playerIndex)
        {
            _playerIndex = playerIndex;
        }
    }
}
