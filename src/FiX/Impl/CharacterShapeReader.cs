/*
 * Rebuilds a CharacterShape as an ID followed by a counted run of VertexSet objects. Each set is
 * handed to VertexSetReader through ReadObject, so the shape's byte layout nests the full
 * vertex-set layout inside it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class CharacterShapeReader : ContentTypeReader<CharacterShape>
    {
        protected override CharacterShape Read(ContentReader input, CharacterShape existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(CharacterShape).ToString());

            CharacterShape shape = new CharacterShape();

            shape.ID = input.ReadInt32();

            // The count must come right after the ID, because the writer places it there; with
            // zero the shape has no vertex sets.
            int numVertexSets = input.ReadInt32();
            for (int i = 0; i < numVertexSets; i++)
            {
                shape.VertexSets.Add(input.ReadObject<VertexSet>());
            }
            
            return shape;
        }
    }
}
