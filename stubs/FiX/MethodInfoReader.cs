// Stand-in for the FiX Flash-movie player: reads an action's script method as its type name and
// method name, and finds it by reflection.
using System;
using System.Reflection;
using Microsoft.Xna.Framework.Content;

namespace FiX.Impl
{
    public class MethodInfoReader : ContentTypeReader<MethodInfo>
    {
        protected override MethodInfo Read(ContentReader input, MethodInfo existingInstance)
        {
            Type type = Type.GetType(input.ReadString(), true);
            return type.GetMethod(input.ReadString(), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        }
    }
}
