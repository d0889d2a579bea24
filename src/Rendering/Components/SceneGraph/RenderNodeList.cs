/*
 * Gives a plain list of render nodes its own type, for use as a node's children.
 */
using System.Collections.Generic;

namespace RalneVik.Rendering.Components.SceneGraph
{
    public class RenderNodeList : List<RenderNode>
    {
        public RenderNodeList()
            : base()
        {
        }
    }
}
