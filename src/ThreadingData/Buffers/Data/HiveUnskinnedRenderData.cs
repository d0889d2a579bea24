/*
 * Carries a single world matrix for one object, starting as identity.
 */
using Microsoft.Xna.Framework;

namespace RalneVik.ThreadingData.Buffers.Data
{
    public class HiveUnskinnedRenderData : RenderData
    {
        public Matrix pWorldMatrix;

        public HiveUnskinnedRenderData()
        {
            pWorldMatrix = Matrix.Identity;
        }
    }
}
