/*
 * Named mesh made of parts that Render draws one after another in collection order.
 */
using System;

namespace RalneVik.ExtendedFramework.Components.Rendering.Models
{
    public class SkinnedModelMesh
    {
        String _name;
        SkinnedModelMeshPartCollection _skinnedMeshParts;

        public String pName { get { return _name; } }
        public SkinnedModelMeshPartCollection pSkinnedMeshParts { get { return _skinnedMeshParts; } }

        public SkinnedModelMesh( String name, SkinnedModelMeshPartCollection skinnedMeshParts )
        {
            _name = name;
            _skinnedMeshParts = skinnedMeshParts;
        }

        /// <summary>
        /// Each part must already have pEffect set, because SkinnedModelMeshPart.Render uses the
        /// effect directly.
        /// </summary>
        public void Render()
        {
            for( int index = 0; index < _skinnedMeshParts.Count; index++ )
                _skinnedMeshParts[index].Render();
        }
    }
}
