/*
 * A static actor: Update does nothing, and SaveObject writes only the world matrix built from the
 * construction position.
 */
using Microsoft.Xna.Framework;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.Gameplay.Components.SceneGraph.SceneObject
{
    public class UnskinnedActor : Actor
    {
        public UnskinnedActor(Vector3 position)
            : base(position)
        {
        }

        public override void Update(GameTime gameTime)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if the entry at this node's id is not a
        /// HiveUnskinnedRenderData.
        /// </summary>
        public override void SaveObject(RenderData renderData)
        {
            ((HiveUnskinnedRenderData)renderData).pWorldMatrix = _world;
        }
    }
}
