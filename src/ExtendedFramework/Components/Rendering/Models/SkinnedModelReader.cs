using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.ExtendedFramework.Components.Rendering.Models
{
    /// <summary>
    /// Reads a mesh count; each mesh is a name and its parts, and each part its vertex and
    /// primitive counts and its vertex and index buffers.
    /// </summary>
    public class SkinnedModelReader : ContentTypeReader<SkinnedModel>
    {
        protected override SkinnedModel Read( ContentReader input, SkinnedModel existingInstance )
        {
            List<SkinnedModelMesh> meshes = new List<SkinnedModelMesh>();

            int numMeshes = input.ReadInt32();
            for( int i = 0; i < numMeshes; i++ )
            {
                string name = input.ReadString();
                List<SkinnedModelMeshPart> parts = new List<SkinnedModelMeshPart>();

                int numParts = input.ReadInt32();
                for( int j = 0; j < numParts; j++ )
                    parts.Add( new SkinnedModelMeshPart( input.ReadInt32(), input.ReadInt32(), input.ReadObject<VertexBuffer>(), input.ReadObject<IndexBuffer>() ) );

                meshes.Add( new SkinnedModelMesh( name, new SkinnedModelMeshPartCollection( parts ) ) );
            }

            return new SkinnedModel( new SkinnedModelMeshCollection( meshes ) );
        }
    }
}
