/*
 * Rebuilds a ControlCommandRemove, whose only stored field is the Int32 depth it applies to. A new
 * command is returned each time and existingInstance is ignored.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class ControlCommandRemoveReader : ContentTypeReader<ControlCommandRemove>
    {
        protected override ControlCommandRemove Read(ContentReader input, ControlCommandRemove existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(ControlCommandRemove).ToString());

            ControlCommandRemove command = new ControlCommandRemove();
            command.Depth = input.ReadInt32();

            return command;
        }
    }
}
