/*
 * Rebuilds a ControlCommandAction from a MethodInfo object followed by the method's name as a
 * string. Both are read on every load in that order, whether or not the MethodInfo comes back
 * null.
 */
using System.Reflection;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class ControlCommandActionReader : ContentTypeReader<ControlCommandAction>
    {
        protected override ControlCommandAction Read(ContentReader input, ControlCommandAction existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(ControlCommandAction).ToString());

            ControlCommandAction command = new ControlCommandAction();

            // ReadObject needs a reader registered for MethodInfo; without one the load fails
            // here.
            command.Method = input.ReadObject<MethodInfo>();
            command.MethodName = input.ReadString();
            
            return command;
        }
    }
}
