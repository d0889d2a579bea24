/*
 * Builds a screen whose content is described by a Lua script. LoadContent runs the script and
 * loads every asset it lists into the shared asset bank, and UnloadContent runs it again to remove
 * those assets by name. Initialize runs it once more to read the scene table, creating for each
 * entry a render node, a gameplay actor and two matching render data records that are handed to
 * the job manager. Each frame, SaveAllObjects gives this screen's slot of the render data to the
 * gameplay graph and LoadAllObjects gives the same slot to the rendering graph. LoadContent must
 * run before Initialize, and every override ends by passing the call on to child screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalneVik.Kernal.Managers;
using RalneVik.Rendering.Managers;
using RalneVik.Memory.Enums;
using RalneVik.Kernal.Enums;
using Microsoft.Xna.Framework;
using RalneVik.Gameplay.Components.SceneGraph.SceneObject;
using RalneVik.Rendering.Components.SceneGraph.SceneObject;
using RalneVik.ThreadingData.Enums;
using RalneVik.Gameplay.Managers;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.Kernal.Components.SPO
{
    public class RenderableGameScreen : GameScreen
    {
        /*** Private Members ***/
        string _renderingLuaScriptName, _gameplayLuaScriptName;

        /*** Public Members ***/
        protected RenderingSceneGraphManager _renderingSceneGraphManager;
        protected GameplaySceneGraphManager _gameplaySceneGraphManager;
        /// <summary>
        /// Drawing mode passed to the rendering graph on every Render; set to SOLID in the
        /// constructor and not changed anywhere in this class.
        /// </summary>
        protected RENDER_MODE _renderMode;
        public RenderingSceneGraphManager pRenderingSceneGraphManager { get { return _renderingSceneGraphManager; } }
        public GameplaySceneGraphManager pGameplaySceneGraphManager { get { return _gameplaySceneGraphManager; } }

        /*** Constructor ***/

        public RenderableGameScreen(int gameScreenId, GameScreen parentGameScreen, string renderingLuaScriptName, string gameplayLuaScriptName)
            : base(gameScreenId, parentGameScreen)
        {
            _renderingLuaScriptName = renderingLuaScriptName;
            _gameplayLuaScriptName = gameplayLuaScriptName;
            // These instances are replaced by Initialize, so any node added to them before
            // Initialize is discarded.
            _renderingSceneGraphManager = new RenderingSceneGraphManager();
            _gameplaySceneGraphManager = new GameplaySceneGraphManager();
            _renderMode = RENDER_MODE.SOLID;
        }

        /*** Public Methods ***/

        public override void Initialize()
        {
            // Initialize runs each time this screen's state is entered, so both scene graphs start
            // empty instead of keeping the nodes of the last visit.
            _renderingSceneGraphManager = new RenderingSceneGraphManager();
            _gameplaySceneGraphManager = new GameplaySceneGraphManager();

            // Two lists built in step: every scene entry adds one record to each with the same
            // objId, and both lists go to AddRenderDataToRenderBuffers together.
            List<RenderData> renderDataList = new List<RenderData>();
            List<RenderData> renderDataList2 = new List<RenderData>();

            HiveUnskinnedRenderData newUnskinnedRenderData = null;
            HiveUnskinnedRenderData newUnskinnedRenderData2 = null;
            HiveSkinnedRenderData newSkinnedRenderData = null;
            HiveSkinnedRenderData newSkinnedRenderData2 = null;

            // The script is rerun, as in UnloadContent, so the scene table is this screen's and not
            // that of a later-loaded screen. LoadContent must still run first for the assets.
            LiXManager.LoadScript(_renderingLuaScriptName);
            Dictionary<string, LiX.HiveSceneGraphData> sceneGraphDataTable = LiXManager.pLuaState.HiveSceneGraphDataList;

            // The position i among the dictionary's values is used both as the node's buffer id
            // and in the objId, so nodes are numbered 0, 1, 2 and so on in the dictionary's
            // enumeration order.
            for (int i = 0; i < sceneGraphDataTable.Values.Count; i++)
            {
                LiX.HiveSceneGraphData sceneGraphData = sceneGraphDataTable.Values.ElementAt(i);
                switch (sceneGraphData.GetSceneObjectType())
                {
                    case SceneObjectTypeName.UNSKINNED:
                        // The same id i keys the render node and the gameplay actor, pairing the
                        // two sides of one scene object.
                        _renderingSceneGraphManager.AddRenderNode((RENDER_BUFFER_ID)i, new UnskinnedSceneObject(sceneGraphData.GetLarvaMaterialData()));
                        _gameplaySceneGraphManager.AddGameplayNode((RENDER_BUFFER_ID)i, new UnskinnedActor(Vector3.Zero));
                        newUnskinnedRenderData = new HiveUnskinnedRenderData();
                        // objId puts the screen id in the hundreds: screen 2, entry 5 gives 2 *
                        // 100 + 5 = 205.
                        newUnskinnedRenderData.objId = _screenId * 100 + i;
                        renderDataList.Add(newUnskinnedRenderData);
                        newUnskinnedRenderData2 = new HiveUnskinnedRenderData();
                        newUnskinnedRenderData2.objId = _screenId * 100 + i;
                        renderDataList2.Add(newUnskinnedRenderData2);
                        break;
                    case SceneObjectTypeName.SKINNED:
                        _renderingSceneGraphManager.AddRenderNode((RENDER_BUFFER_ID)i, new SkinnedSceneObject(sceneGraphData.GetLarvaMaterialData(), sceneGraphData.GetSkeletonName()));
                        // Skinned actors are spaced along x by entry index as x = -1500 + i * 100,
                        // so entry 0 sits at -1500 and entry 3 at -1200.
                        _gameplaySceneGraphManager.AddGameplayNode((RENDER_BUFFER_ID)i, new SkinnedActor(sceneGraphData.GetSkeletonName(), new Vector3(-1500f + i * 100f, 0f, 0f)));
                        // Reads the skeleton from the asset bank, so the script's SKELETON asset
                        // must already have been loaded by LoadContent; its bone count sizes both
                        // skinned records.
                        var skeleton = GameplaySceneGraphManager.pAssetManagerHandle.GetSkeletonContainerFromAssetBank(sceneGraphData.GetSkeletonName()).pSkeleton;
                        newSkinnedRenderData = new HiveSkinnedRenderData(skeleton.pBones.Count);
                        newSkinnedRenderData.objId = _screenId * 100 + i;
                        renderDataList.Add(newSkinnedRenderData);
                        newSkinnedRenderData2 = new HiveSkinnedRenderData(skeleton.pBones.Count);
                        newSkinnedRenderData2.objId = _screenId * 100 + i;
                        renderDataList2.Add(newSkinnedRenderData2);
                        break;
                    // Any other scene object type stops initialization with an exception, after
                    // the earlier entries were already added to both graphs.
                    default: throw new NotImplementedException();
                }
            }

            // This screen's records are registered before the base call initializes the children,
            // so the children's calls come after this one.
            ScreenManager.pJobManagerHandle.AddRenderDataToRenderBuffers(renderDataList, renderDataList2);
            // The base call resets the screen state and then initializes each child.
            base.Initialize();
        }

        public override void LoadContent(CONTENT_POOLS contentPool)
        {
            // The player and team lists are placed in the Lua state before the script runs, so
            // they are present while it executes.
            LiXManager.pLuaState.HivePlayerDataList = ScreenManager.pAssetManagerHandle.GetPlayerList("Data\\Databases\\players", contentPool);
            LiXManager.pLuaState.HiveTeamDataList = ScreenManager.pAssetManagerHandle.GetTeamList("Data\\Databases\\teams", contentPool);
            LiXManager.LoadScript(_renderingLuaScriptName);
            List<LiX.HiveAssetData> assetData = LiXManager.pLuaState.HiveAssetDataList;
            // Each asset is added to the bank container matching its type, under its container
            // name and in the given content pool; an unknown type throws and leaves the earlier
            // assets loaded.
            for (int i = 0; i < assetData.Count; i++)
            {
                LiX.HiveAssetData asset = assetData[i];
                if (asset.GetAssetType() == AssetContainerTypeName.MODEL)
                    ScreenManager.pAssetManagerHandle.AddModelContainerToAssetBank(asset.GetAssetFilePath(), asset.GetAssetContainerName(), contentPool);
                else if (asset.GetAssetType() == AssetContainerTypeName.SKINNED_MODEL)
                    ScreenManager.pAssetManagerHandle.AddSkinnedModelContainerToAssetBank(asset.GetAssetFilePath(), asset.GetAssetContainerName(), contentPool);
                else if (asset.GetAssetType() == AssetContainerTypeName.TEXTURE)
                    ScreenManager.pAssetManagerHandle.AddTextureContainerToAssetBank(asset.GetAssetFilePath(), asset.GetAssetContainerName(), contentPool);
                else if (asset.GetAssetType() == AssetContainerTypeName.LARVA_MATERIAL)
                    ScreenManager.pAssetManagerHandle.AddLarvaMaterialContainerToAssetBank(asset.GetAssetFilePath(), asset.GetAssetContainerName(), contentPool);
                else if (asset.GetAssetType() == AssetContainerTypeName.EFFECT)
                    ScreenManager.pAssetManagerHandle.AddEffectContainerToAssetBank(asset.GetAssetFilePath(), asset.GetAssetContainerName(), contentPool);
                else if (asset.GetAssetType() == AssetContainerTypeName.SKELETON)
                    ScreenManager.pAssetManagerHandle.AddSkeletonContainerToAssetBank(asset.GetAssetFilePath(), asset.GetAssetContainerName(), contentPool);
                else if (asset.GetAssetType() == AssetContainerTypeName.SKINNED_ANIMATIONS)
                    ScreenManager.pAssetManagerHandle.AddSkinnedAnimationsContainerToAssetBank(asset.GetAssetFilePath(), asset.GetAssetContainerName(), contentPool);
                else throw new NotImplementedException();
            }
            // Children load their content after this screen's assets are in the bank.
            base.LoadContent(contentPool);
        }

        public override void UnloadContent()
        {
            // The script is run again to get the same asset list that LoadContent loaded; removal
            // needs only each container name.
            LiXManager.LoadScript(_renderingLuaScriptName);
            List<LiX.HiveAssetData> assetData = LiXManager.pLuaState.HiveAssetDataList;
            for (int i = 0; i < assetData.Count; i++)
            {
                LiX.HiveAssetData asset = assetData[i];
                if (asset.GetAssetType() == AssetContainerTypeName.MODEL)
                    ScreenManager.pAssetManagerHandle.RemoveModelContainerFromAssetBank(asset.GetAssetContainerName());
                else if (asset.GetAssetType() == AssetContainerTypeName.SKINNED_MODEL)
                    ScreenManager.pAssetManagerHandle.RemoveSkinnedModelContainerFromAssetBank(asset.GetAssetContainerName());
                else if (asset.GetAssetType() == AssetContainerTypeName.TEXTURE)
                    ScreenManager.pAssetManagerHandle.RemoveTextureContainerFromAssetBank(asset.GetAssetContainerName());
                else if (asset.GetAssetType() == AssetContainerTypeName.LARVA_MATERIAL)
                    ScreenManager.pAssetManagerHandle.RemoveLarvaMaterialContainerFromAssetBank(asset.GetAssetContainerName());
                else if (asset.GetAssetType() == AssetContainerTypeName.EFFECT)
                    ScreenManager.pAssetManagerHandle.RemoveEffectContainerFromAssetBank(asset.GetAssetContainerName());
                else if (asset.GetAssetType() == AssetContainerTypeName.SKELETON)
                    ScreenManager.pAssetManagerHandle.RemoveSkeletonContainerFromAssetBank(asset.GetAssetContainerName());
                else if (asset.GetAssetType() == AssetContainerTypeName.SKINNED_ANIMATIONS)
                    ScreenManager.pAssetManagerHandle.RemoveSkinnedAnimationsContainerFromAssetBank(asset.GetAssetContainerName());
                else throw new NotImplementedException();
            }
            // Children are unloaded after this screen's assets are removed.
            base.UnloadContent();
        }

        public override void LoadAllObjects(List<List<RenderData>> renderData)
        {
            // The outer list is indexed by screen id, so _screenId must be a valid index into
            // renderData; the rendering graph gets the same slot that SaveAllObjects gives to the
            // gameplay graph.
            _renderingSceneGraphManager.LoadAllObjects(renderData[_screenId]);
            base.LoadAllObjects(renderData);
        }

        public override void Render(GameTime gameTime, PresentationData presentationData)
        {
            // This screen's graph is drawn before its children's, in the mode held in _renderMode.
            _renderingSceneGraphManager.Render(gameTime, _renderMode, presentationData);
            base.Render(gameTime, presentationData);
        }

        public override void HandleInput()
        {
            // No input handling of its own; the call only reaches the children.
            base.HandleInput();
        }

        public override void Update(GameTime gameTime)
        {
            // The gameplay graph advances before the children update.
            _gameplaySceneGraphManager.Update(gameTime);
            base.Update(gameTime);
        }

        public override void SaveAllObjects(List<List<RenderData>> renderData)
        {
            // Gives the gameplay graph the slot at index _screenId, the same slot LoadAllObjects
            // passes to the rendering graph.
            _gameplaySceneGraphManager.SaveAllObjects(renderData[_screenId]);
            base.SaveAllObjects(renderData);
        }
    }
}
