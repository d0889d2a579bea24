/*
 * Builds a tree of render nodes. A plain node only forwards Render and LoadAllObjects to its
 * children. The two sealed leaf types also own one scene object. Each leaf recurses into its
 * children before handling its own object, so children load and draw before their parent. On load,
 * a leaf uses its buffer id as an index into the shared render data list and passes that entry to
 * its object. On render, it draws the object only when the object reports it is ready.
 */
using System.Collections.Generic;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.ThreadingData.Enums;
using RalneVik.Rendering.Components.SceneGraph.SceneObject;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.Rendering.Components.SceneGraph
{
    public class RenderNode
    {
        /// <summary>
        /// Children in insertion order; this order is also the order in which they are loaded and
        /// rendered.
        /// </summary>
        protected RenderNodeList _renderNodes;
        /// <summary>
        /// Sentinel for a node with no render buffer. The root uses ROOT instead, and neither value
        /// may be used to index the render data list.
        /// </summary>
        protected RENDER_BUFFER_ID _renderBufferId = RENDER_BUFFER_ID.INVALID;
        public RENDER_BUFFER_ID pRenderBufferId { get { return _renderBufferId; } }

        public RenderNode(RENDER_BUFFER_ID renderBufferId)
        {
            _renderBufferId = renderBufferId;
            _renderNodes = new RenderNodeList();
        }

        public void AddNode(RenderNode newNode)
        {
            _renderNodes.Add(newNode);
        }

        public virtual void Render(GameTime gameTime, RENDER_MODE renderMode, PresentationData presentationData)
        {
            for (int i = 0; i < _renderNodes.Count; i++)
            {
                _renderNodes[i].Render(gameTime, renderMode, presentationData);
            }
        }

        /// <summary>
        /// The base version never reads its own buffer id, which is why the root node can carry a
        /// non-indexable id.
        /// </summary>
        public virtual void LoadAllObjects(List<RenderData> renderData)
        {
            for (int i = 0; i < _renderNodes.Count; i++)
            {
                _renderNodes[i].LoadAllObjects(renderData);
            }
        }
    }

    public sealed class UnskinnedRenderNode : RenderNode
    {
        UnskinnedSceneObject _unskinnedSceneObject;

        public UnskinnedRenderNode(RENDER_BUFFER_ID renderBufferId, UnskinnedSceneObject newUnskinnedSceneObject)
            : base(renderBufferId)
        {
            _unskinnedSceneObject = newUnskinnedSceneObject;
        }

        /// <summary>
        /// Children are drawn first, then this node's object, and only if the object is ready.
        /// </summary>
        public override void Render(GameTime gameTime, RENDER_MODE renderMode, PresentationData presentationData)
        {
            base.Render(gameTime, renderMode, presentationData);

            if (_unskinnedSceneObject.pReadyToRender)
            {
                _unskinnedSceneObject.Render(gameTime, renderMode, presentationData);
            }
        }

        public override void LoadAllObjects(List<RenderData> renderData)
        {
            base.LoadAllObjects(renderData);
            // The id's integer value selects the list entry. For example, an id with value 3 reads
            // renderData[3], so the list must hold an unskinned render data entry at that position
            // or the cast inside LoadObject fails.
            _unskinnedSceneObject.LoadObject(renderData[(int)_renderBufferId]);
        }
    }

    public sealed class SkinnedRenderNode : RenderNode
    {
        SkinnedSceneObject _skinnedSceneObject;

        public SkinnedRenderNode(RENDER_BUFFER_ID renderBufferId, SkinnedSceneObject newSkinnedSceneObject)
            : base(renderBufferId)
        {
            _skinnedSceneObject = newSkinnedSceneObject;
        }

        public override void Render(GameTime gameTime, RENDER_MODE renderMode, PresentationData presentationData)
        {
            base.Render(gameTime, renderMode, presentationData);

            if (_skinnedSceneObject.pReadyToRender)
            {
                _skinnedSceneObject.Render(gameTime, renderMode, presentationData);
            }
        }

        public override void LoadAllObjects(List<RenderData> renderData)
        {
            base.LoadAllObjects(renderData);
            // Same indexing as the unskinned leaf, but the entry at this id must be skinned render
            // data for the cast inside LoadObject to succeed.
            _skinnedSceneObject.LoadObject(renderData[(int)_renderBufferId]);
        }
    }
}
