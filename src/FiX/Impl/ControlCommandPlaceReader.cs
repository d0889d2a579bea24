/*
 * Rebuilds a ControlCommandPlace by reading the flags, depth, 2D transform, colour transform, name
 * and ID in that order. Every field is read no matter what HasData holds, so the writer must emit
 * all of them even when a flag is clear.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class ControlCommandPlaceReader : ContentTypeReader<ControlCommandPlace>
    {
        protected override ControlCommandPlace Read(ContentReader input, ControlCommandPlace existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(ControlCommandPlace).ToString());

            ControlCommandPlace command = new ControlCommandPlace();

            // The Int32 is cast straight to Has with no check on its value.
            command.HasData = (ControlCommandPlace.Has)input.ReadInt32();

            command.Depth = input.ReadInt32();

            // Matrix2DReader and CxformReader handle these two nested objects.
            command.Matrix = input.ReadObject<Matrix2D>();

            command.ColorMatrix = input.ReadObject<Cxform>();

            command.Name = input.ReadString();

            command.ID = input.ReadInt32();
            
            return command;
        }
    }
}
