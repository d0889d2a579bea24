using System.Collections.Generic;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.ThreadingData.Enums;
using RalneVik.Gameplay.Components.SceneGraph.SceneObject;
using Microsoft.Xna.Framework;

namespace RalneVik.Gameplay.Components.SceneGraph
{
    /// <summary>
    /// A node in the gameplay scene tree, the gameplay-thread mirror of RenderNode. Children update
    /// and save before the node's own actor.
    /// </summary>
    public class GameplayNode
    {
        protected List<GameplayNode> _gameplayNodes;
        protected RENDER_BUFFER_ID _renderBufferId = RENDER_BUFFER_ID.INVALID;
        public RENDER_BUFFER_ID pRenderBufferId { get { return _renderBufferId; } }

        public GameplayNode(RENDER_BUFFER_ID renderBufferId)
        {
            _renderBufferId = renderBufferId;
            _gameplayNodes = new List<GameplayNode>();
        }

        public void AddNode(GameplayNode newNode)
        {
            _gameplayNodes.Add(newNode);
        }

        public virtual void Update(GameTime gameTime)
        {
            for (int i = 0; i < _gameplayNodes.Count; i++)
            {
                _gameplayNodes[i].Update(gameTime);
            }
        }

        public virtual void SaveAllObjects(List<RenderData> renderData)
        {
            for (int i = 0; i < _gameplayNodes.Count; i++)
            {
                _gameplayNodes[i].SaveAllObjects(renderData);
            }
        }
    }

    public sealed class UnskinnedGameplayNode : GameplayNode
    {
        UnskinnedActor _unskinnedActor;

        public UnskinnedGameplayNode(RENDER_BUFFER_ID renderBufferId, UnskinnedActor newUnskinnedActor)
            : base(renderBufferId)
        {
            _unskinnedActor = newUnskinnedActor;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            _unskinnedActor.Update(gameTime);
        }

        public override void SaveAllObjects(List<RenderData> renderData)
        {
            base.SaveAllObjects(renderData);
            _unskinnedActor.SaveObject(renderData[(int)_renderBufferId]);
        }
    }

    public sealed class SkinnedGameplayNode : GameplayNode
    {
        SkinnedActor _skinnedActor;

        public SkinnedGameplayNode(RENDER_BUFFER_ID renderBufferId, SkinnedActor newSkinnedActor)
            : base(renderBufferId)
        {
            _skinnedActor = newSkinnedActor;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            _skinnedActor.Update(gameTime);
        }

        public override void SaveAllObjects(List<RenderData> renderData)
        {
            base.SaveAllObjects(renderData);
            _skinnedActor.SaveObject(renderData[(int)_renderBufferId]);
        }
    }
}
