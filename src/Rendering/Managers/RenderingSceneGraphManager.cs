/*
 * Owns the root of a one-level render tree. Each AddRenderNode call wraps a scene object in a leaf
 * node directly under the root, and Render and LoadAllObjects start the recursive walk from there.
 * The static asset manager handle is read by the scene object constructors, so it must be set
 * before any scene object is built.
 */
using System.Collections.Generic;
using RalneVik.Assets.Managers;
using RalneVik.Rendering.Components.SceneGraph;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.ThreadingData.Enums;
using RalneVik.Rendering.Components.SceneGraph.SceneObject;
using Microsoft.Xna.Framework;

namespace RalneVik.Rendering.Managers
{
    public sealed class RenderingSceneGraphManager
    {
        private RenderNode _root;

        public RenderNode pRoot { get { return _root; } }

        private static AssetManager _assetManagerHandle = null;
        /// <summary>
        /// Static, so one handle serves every scene object in the process.
        /// </summary>
        public static AssetManager pAssetManagerHandle { set { _assetManagerHandle = value; } get { return _assetManagerHandle; } }

        public RenderingSceneGraphManager()
        {
            // The root carries no object, and its ROOT id (-1) is never used for indexing.
            _root = new RenderNode(RENDER_BUFFER_ID.ROOT);
        }

        /// <summary>
        /// Leaves are appended in call order, which becomes their load and draw order.
        /// </summary>
        public void AddRenderNode(RENDER_BUFFER_ID renderBufferId, UnskinnedSceneObject newUnskinnedSceneObject)
        {
            UnskinnedRenderNode newRenderNode = new UnskinnedRenderNode(renderBufferId, newUnskinnedSceneObject);
            _root.AddNode(newRenderNode);
        }

        public void AddRenderNode(RENDER_BUFFER_ID renderBufferId, SkinnedSceneObject newSkinnedSceneObject)
        {
            SkinnedRenderNode newRenderNode = new SkinnedRenderNode(renderBufferId, newSkinnedSceneObject);
            _root.AddNode(newRenderNode);
        }

        public void Render(GameTime gameTime, RENDER_MODE renderMode, PresentationData presentationData)
        {
            _root.Render(gameTime, renderMode, presentationData);
        }

        /// <summary>
        /// The list must hold an entry at each leaf's id index, of the render data type that leaf's
        /// object expects.
        /// </summary>
        public void LoadAllObjects(List<RenderData> renderData)
        {
            _root.LoadAllObjects(renderData);
        }
    }
}
