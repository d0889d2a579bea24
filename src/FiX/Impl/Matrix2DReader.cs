/*
 * Rebuilds a Matrix2D from six floats read row by row: m00, m01, m10, m11, then the translation
 * tx, ty. For example, the stream 1, 0, 0, 1, 10, 20 gives an identity matrix moved by (10, 20).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FiX.Impl
{
    public class Matrix2DReader : ContentTypeReader<Matrix2D>
    {
        protected override Matrix2D Read(ContentReader input, Matrix2D existingInstance)
        {
            DebugContentTypeReaderLog.WriteToLog(typeof(Matrix2D).ToString());

            Matrix2D matrix = new Matrix2D();

            matrix.m00 = input.ReadSingle();
            matrix.m01 = input.ReadSingle();

            matrix.m10 = input.ReadSingle();
            matrix.m11 = input.ReadSingle();

            matrix.tx = input.ReadSingle();
            matrix.ty = input.ReadSingle();

            return matrix;
        }
    }
}
