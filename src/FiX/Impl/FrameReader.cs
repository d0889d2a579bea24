using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    /// <summary>
    /// Rebuilds a Frame as a counted list of ControlCommand objects added to its Display list.
    /// ReadObject picks each entry's reader from the type recorded before it, so different command
    /// kinds can be mixed in one frame.
    /// </summary>
    public class FrameReader : ContentTypeReader<Frame>
    {
        protected override Frame Read(ContentReader input, Frame existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(Frame).ToString());

            Frame frame = new Frame();

            int numCommands = input.ReadInt32();
            for (int i = 0; i < numCommands; i++)
            {
                // Commands keep their stream order, and that order is the order of Display.
                frame.Display.Add(input.ReadObject<ControlCommand>());
            }

            return frame;
        }
    }
}
