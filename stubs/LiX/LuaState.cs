// Stand-in for the engine's LiX library (Lua bindings): a small replacement that hands the Lua
// work on to MoonSharp.
using System;
using System.Collections.Generic;
using System.IO;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Interop;
using MoonSharp.Interpreter.Loaders;
using RalneVik.ExtendedFramework.Components.Databases.Players;
using RalneVik.ExtendedFramework.Components.Databases.Teams;

namespace LiX
{
    public class LuaState
    {
        readonly Script _script;
        PlayerDataList _playerDataList;
        TeamDataList _teamDataList;

        internal Script pScript { get { return _script; } }

        /// <summary>
        /// A global's value: a function comes back as a LuaFunction, anything else as its CLR
        /// object.
        /// </summary>
        public LuaGlobals Globals { get; private set; }

        public PlayerDataList HivePlayerDataList
        {
            get { return _playerDataList; }
            set { _playerDataList = value; _script.Globals["HivePlayerDataList"] = value; }
        }

        public TeamDataList HiveTeamDataList
        {
            get { return _teamDataList; }
            set { _teamDataList = value; _script.Globals["HiveTeamDataList"] = value; }
        }

        public List<HiveAssetData> HiveAssetDataList
        {
            get
            {
                var list = new List<HiveAssetData>();
                foreach (DynValue entry in GlobalTable("HiveAssetDataList").Values)
                    list.Add(new HiveAssetData(entry.Table));
                return list;
            }
        }

        /// <summary>
        /// Keyed by object name, in the order of the script's array.
        /// </summary>
        public Dictionary<string, HiveSceneGraphData> HiveSceneGraphDataList
        {
            get
            {
                var list = new Dictionary<string, HiveSceneGraphData>();
                foreach (DynValue entry in GlobalTable("HiveSceneGraphDataList").Values)
                    list.Add(entry.Table.Get("name").String, new HiveSceneGraphData(entry.Table));
                return list;
            }
        }

        public LuaState()
        {
            UserData.RegistrationPolicy = InteropRegistrationPolicy.Automatic;
            _script = new Script();
            _script.Options.ScriptLoader = new ProgramFolderScriptLoader();
            Globals = new LuaGlobals(this);
            _script.DoString("function LoadScript(path) return dofile(path) end");
        }

        Table GlobalTable(string name)
        {
            DynValue value = _script.Globals.Get(name);
            return value.Type == DataType.Table ? value.Table : new Table(_script);
        }

        /// <summary>
        /// Takes a relative path from the program's folder, with backslashes accepted.
        /// </summary>
        class ProgramFolderScriptLoader : ScriptLoaderBase
        {
            static string Resolve(string name)
            {
                return Path.Combine(AppContext.BaseDirectory, name.Replace('\\', '/'));
            }

            public override object LoadFile(string file, Table globalContext)
            {
                return File.ReadAllText(Resolve(file));
            }

            public override bool ScriptFileExists(string name)
            {
                return File.Exists(Resolve(name));
            }
        }
    }

    public class LuaGlobals
    {
        readonly LuaState _state;

        public LuaGlobals(LuaState state)
        {
            _state = state;
        }

        public LuaValue this[string name]
        {
            get
            {
                DynValue value = _state.pScript.Globals.Get(name);
                return new LuaValue(value.Type == DataType.Function ? new LuaFunction(value) : value.ToObject());
            }
        }
    }

    public class LuaValue
    {
        public readonly object O;

        public LuaValue(object o)
        {
            O = o;
        }
    }

    public class LuaFunction
    {
        readonly DynValue _function;

        public LuaFunction(DynValue function)
        {
            _function = function;
        }

        public object Call(LuaState state, object[] args)
        {
            return state.pScript.Call(_function, args).ToObject();
        }
    }
}
