/*
 * One drawable chunk of a skinned mesh: vertex and index buffers with their counts, plus an Effect
 * assigned after construction. Render binds both buffers to the vertex buffer's GraphicsDevice. It
 * then applies each pass of the effect's current technique and issues one indexed triangle-list
 * draw per pass.
 */
using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.ExtendedFramework.Components.Rendering.Models
{
    public class SkinnedModelMeshPart
    {
        int _numVertices;
        int _primitiveCount;

        VertexBuffer _vertexBuffer;
        IndexBuffer _indexBuffer;

        Effect _effect;

        public int pNumVertices { get { return _numVertices; } }
        public int pPrimitiveCount { get { return _primitiveCount; } }

        public VertexBuffer pVertexBuffer { get { return _vertexBuffer; } }
        public IndexBuffer pIndexBuffer { get { return _indexBuffer; } }

        public Effect pEffect { get { return _effect; } set { _effect = value; } }

        public SkinnedModelMeshPart( int numVertices, int primitiveCount, VertexBuffer vertexBuffer, IndexBuffer indexBuffer )
        {
            _numVertices = numVertices;
            _primitiveCount = primitiveCount;

            _vertexBuffer = vertexBuffer;
            _indexBuffer = indexBuffer;

            // The effect starts null, so pEffect must be set before Render is called.
            _effect = null;
        }

        public void Render()
        {
            // Drawing targets the device that owns the vertex buffer, so the index buffer and
            // effect have to belong to that same device.
            GraphicsDevice device = _vertexBuffer.GraphicsDevice;
            device.SetVertexBuffer( _vertexBuffer );
            device.Indices = _indexBuffer;

            for( int index = 0; index < _effect.CurrentTechnique.Passes.Count; index++ )
            {
                _effect.CurrentTechnique.Passes[index].Apply();
                
                // Base vertex 0, minimum vertex index 0, numVertices vertices, start index 0, and
                // primitiveCount triangles; 100 triangles read 300 indices from the start of the
                // index buffer.
                device.DrawIndexedPrimitives( PrimitiveType.TriangleList, 0, 0, _numVertices, 0, _primitiveCount );
            }
        }
    }
}
