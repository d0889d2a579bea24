/*
 * Holds one frame's camera view and projection matrices. RenderBuffer.Clear calls Init, which
 * resets both matrices to identity.
 */
using Microsoft.Xna.Framework;

namespace RalneVik.ThreadingData.Buffers.Data
{
    public sealed class PresentationData
    {
        public Matrix cameraViewMatrix;
        public Matrix cameraProjectionMatrix;

        public PresentationData()
        {
            Init();
        }

        public void Init()
        {
            cameraViewMatrix = Matrix.Identity;
            cameraProjectionMatrix = Matrix.Identity;
        }
    }
}
