/*
 * Base for drawable scene objects. It holds a world matrix and a ready flag that render nodes
 * check before drawing. A new object starts ready, with an identity world, so it draws at the
 * origin until LoadObject supplies a world matrix.
 */
using LiX;
using RalneVik.Rendering.Managers;
using RalneVik.ExtendedFramework.Components.Rendering.Enums;
using RalneVik.ExtendedFramework.Components.Rendering.Materials;
using RalneVik.ExtendedFramework.Components.Rendering.Models;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.ThreadingData.Enums;
using RalneVik.Rendering.Components.SceneGraph.SceneObject;

namespace RalneVik.Rendering.Components.SceneGraph.SceneObject
{
    public abstract class SceneObject
    {
        protected bool _readyToRender;
        protected Matrix _world;

        public SceneObject()
        {
            _readyToRender = true;
            _world = Matrix.Identity;
        }

        public abstract void Render(GameTime gameTime, RENDER_MODE renderMode, PresentationData presentationData);
        public abstract void LoadObject(RenderData renderData);

        /// <summary>
        /// Only subclasses can change this flag, since the constructor sets it true and no public
        /// setter exists.
        /// </summary>
        public bool pReadyToRender { get { return _readyToRender; } }
        public Matrix pWorld { get { return _world; } }
    }
}
