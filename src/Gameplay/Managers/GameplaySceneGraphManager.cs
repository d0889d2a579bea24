using System.Collections.Generic;
using RalneVik.Assets.Managers;
using RalneVik.Gameplay.Components.SceneGraph;
using RalneVik.Gameplay.Components.SceneGraph.SceneObject;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.ThreadingData.Enums;
using Microsoft.Xna.Framework;

namespace RalneVik.Gameplay.Managers
{
    /// <summary>
    /// Owns the gameplay scene tree, the mirror of RenderingSceneGraphManager. The tree is flat,
    /// since every added node becomes a direct child of the root.
    /// </summary>
    public sealed class GameplaySceneGraphManager
    {
        private GameplayNode _root;

        /// <summary>
        /// Static and shared by every actor constructor. It must be set before any actor is built.
        /// </summary>
        private static AssetManager _assetManagerHandle = null;
        public static AssetManager pAssetManagerHandle { set { _assetManagerHandle = value; } get { return _assetManagerHandle; } }

        public GameplaySceneGraphManager()
        {
            _root = new GameplayNode(RENDER_BUFFER_ID.ROOT);
        }

        /// <summary>
        /// Takes an UnskinnedActor or a SkinnedActor; its id is its entry in the render data.
        /// </summary>
        public void AddGameplayNode(RENDER_BUFFER_ID renderBufferId, Actor newActor)
        {
            _root.AddNode(new ActorNode(renderBufferId, newActor));
        }

        public void Update(GameTime gameTime)
        {
            _root.Update(gameTime);
        }

        /// <summary>
        /// Runs after Update each frame, writing every actor into its own entry of renderData.
        /// </summary>
        public void SaveAllObjects(List<RenderData> renderData)
        {
            _root.SaveAllObjects(renderData);
        }
    }
}
