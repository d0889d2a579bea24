/*
 * Holds one LuaState for the whole program, created when the class is first used, and runs scripts
 * through it.
 */
using LiX;
using System;

namespace RalneVik.Kernal.Managers
{ 
    static class LiXManager
    {
        #region ACCESSORS
        public static LuaState pLuaState
        {
            get { return _luaState; }
        }
        #endregion
        #region ATTRIBUTES
        static private LuaState _luaState = new LuaState();
        #endregion
        #region CONSTRUCTORS/DESTRUCTORS
        #endregion
        #region INTERFACE_FUNCTIONS
        #endregion
        #region ALLOW_EXTERNAL_CONTROL
        #endregion
        #region HELPER_FUNCTIONS
        /// <summary>
        /// Needs a global named LoadScript in that state holding a LuaFunction, which is called
        /// with the path as its only argument.
        /// </summary>
        static public void LoadScript(string scriptFilePath)
        {
            ((LuaFunction)_luaState.Globals["LoadScript"].O).Call(_luaState, new Object[] { scriptFilePath });
        }
        #endregion
    }
}
