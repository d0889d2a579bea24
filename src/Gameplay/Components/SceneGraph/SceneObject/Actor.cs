using Microsoft.Xna.Framework;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.Gameplay.Components.SceneGraph.SceneObject
{
    /// <summary>
    /// Base for gameplay objects, the mirror of SceneObject: it produces the render data that a
    /// scene object loads.
    /// </summary>
    public abstract class Actor
    {
        protected Matrix _world;

        public Actor(Vector3 position)
        {
            _world = Matrix.CreateTranslation(position);
        }

        public abstract void Update(GameTime gameTime);
        /// <summary>
        /// Called once per frame after Update to copy the actor's transforms into the render
        /// buffer that gameplay is writing.
        /// </summary>
        public abstract void SaveObject(RenderData renderData);
    }
}
