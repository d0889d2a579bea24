/*
 * Rebuilds a single VertexPositionChunk2 from a Vector2 position followed by a Vector3 chunk
 * value. Both go through ReadObject, and VertexSetReader calls this reader once for each vertex.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class VertexPositionChunk2Reader : ContentTypeReader<VertexPositionChunk2>
    {
        protected override VertexPositionChunk2 Read(ContentReader input, VertexPositionChunk2 existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(VertexPositionChunk2).ToString());

            VertexPositionChunk2 vertpos = new VertexPositionChunk2();

            // Read in the simple properties
            vertpos.Position = input.ReadObject<Vector2>();
            // The Vector3 must follow the Vector2, because the reader cannot tell the two apart
            // except by their order.
            vertpos.Chunk = input.ReadObject<Vector3>();
            
            return vertpos;
        }
    }
}
