/*
 * Rebuilds a Cxform colour transform from two Vector4 values read in order, mul first and then
 * add. Reversing that order in the writer would swap the two without any error.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class CxformReader : ContentTypeReader<Cxform>
    {
        protected override Cxform Read(ContentReader input, Cxform existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(Cxform).ToString());

            Cxform cXform = new Cxform();

            cXform.mul = input.ReadObject<Vector4>();
            cXform.add = input.ReadObject<Vector4>();

            return cXform;
        }
    }
}
