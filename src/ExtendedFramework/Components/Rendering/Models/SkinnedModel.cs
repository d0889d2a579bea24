/*
 * Top-level skinned model holding its mesh collection, set once by the constructor. Drawing and
 * lookup by name go through SkinnedModelMesh.Render and the collection's string indexer.
 */
using Microsoft.Xna.Framework.Graphics;

using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.SkinningData;

namespace RalneVik.ExtendedFramework.Components.Rendering.Models
{
    public class SkinnedModel
    {
        // MESHES
        private SkinnedModelMeshCollection _meshes;
        public SkinnedModelMeshCollection pMeshes { get { return _meshes; } }

        public SkinnedModel( SkinnedModelMeshCollection skinnedModelMeshCollection )
        {
            _meshes = skinnedModelMeshCollection;
        }
    }
}
