/*
 * Rebuilds a VertexSet by reading its material type, colour, texture ID and texture matrix, then a
 * counted array of vertices. Each vertex is decoded by VertexPositionChunk2Reader, and
 * CharacterShapeReader calls this reader once for each set in a shape.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class VertexSetReader : ContentTypeReader<VertexSet>
    {
        protected override VertexSet Read(ContentReader input, VertexSet existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(VertexSet).ToString());

            VertexSet vertexSet = new VertexSet();

            // Read in all the simple vertex set stuff
            vertexSet.MatType = (VertexSet.MaterialType)input.ReadInt32();
            // The Int32 before this is cast to MaterialType with no range check.
            vertexSet.Color = input.ReadObject<Vector4>();
            vertexSet.TexID = input.ReadInt32();
            vertexSet.TextureMatrix = input.ReadObject<Matrix>();

            // Read in the verticies
            int numVertices = input.ReadInt32();
            // The array is sized to the exact count, so zero gives an empty array, while a
            // negative count makes the allocation throw OverflowException.
            vertexSet.Vertices = new VertexPositionChunk2[numVertices];
            for (int v = 0; v < numVertices; v++)
            {
                vertexSet.Vertices[v] = input.ReadObject<VertexPositionChunk2>();
            }

            return vertexSet;
        }
    }
}
