// Stand-in for the engine's LiX library: the asset and scene-graph entries read from a script's
// HiveAssetDataList and HiveSceneGraphDataList tables.
using System.Collections.Generic;
using MoonSharp.Interpreter;

namespace LiX
{
    public class HiveAssetData
    {
        readonly Table _table;

        public HiveAssetData(Table table)
        {
            _table = table;
        }

        public string GetAssetType() { return _table.Get("type").String; }
        public string GetAssetFilePath() { return _table.Get("file").String; }
        public string GetAssetContainerName() { return _table.Get("name").String; }
    }

    public class HiveSceneGraphData
    {
        readonly Table _table;

        public HiveSceneGraphData(Table table)
        {
            _table = table;
        }

        public string GetSceneObjectType() { return _table.Get("type").String; }
        public string GetSkeletonName() { return _table.Get("skeleton").String; }

        /// <summary>
        /// Model container name -> submesh name -> material data.
        /// </summary>
        public Dictionary<string, Dictionary<string, LarvaMaterialData>> GetLarvaMaterialData()
        {
            var models = new Dictionary<string, Dictionary<string, LarvaMaterialData>>();
            foreach (TablePair model in _table.Get("materials").Table.Pairs)
            {
                var submeshes = new Dictionary<string, LarvaMaterialData>();
                foreach (TablePair submesh in model.Value.Table.Pairs)
                    submeshes.Add(submesh.Key.String, new LarvaMaterialData(submesh.Value.Table));
                models.Add(model.Key.String, submeshes);
            }
            return models;
        }
    }

    public class LarvaMaterialData
    {
        readonly Table _table;

        public LarvaMaterialData(Table table)
        {
            _table = table;
        }

        public string GetLarvaMaterialName() { return _table.Get("material").String; }

        /// <summary>
        /// Texture type name, such as "DIFFUSE_MAP" -> texture container name.
        /// </summary>
        public Dictionary<string, string> GetTextureContainerNames()
        {
            var textures = new Dictionary<string, string>();
            foreach (TablePair texture in _table.Get("textures").Table.Pairs)
                textures.Add(texture.Key.String, texture.Value.String);
            return textures;
        }
    }
}
