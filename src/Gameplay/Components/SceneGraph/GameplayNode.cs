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
        protected RENDER_BUFFER_ID _renderBufferId;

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

    /// <summary>
    /// A node carrying one actor, unskinned or skinned: the actor saves into the render data at
    /// this node's id.
    /// </summary>
    public sealed class ActorNode : GameplayNode
    {
        Actor _actor;

        public ActorNode(RENDER_BUFFER_ID renderBufferId, Actor newActor)
            : base(renderBufferId)
        {
            _actor = newActor;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            _actor.Update(gameTime);
        }

        public override void SaveAllObjects(List<RenderData> renderData)
        {
            base.SaveAllObjects(renderData);
            _actor.SaveObject(renderData[(int)_renderBufferId]);
        }
    }
}
