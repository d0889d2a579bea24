/*
 * Carries a world matrix plus one transform per bone, every matrix starting as identity.
 */
using Microsoft.Xna.Framework;

namespace RalneVik.ThreadingData.Buffers.Data
{
    public class HiveSkinnedRenderData : RenderData
    {
        public Matrix pWorldMatrix;
        public Matrix[] pSkinnedTransforms;

        /// <summary>
        /// numBones sets the array length. Zero gives an empty array, and a negative value makes
        /// the allocation throw.
        /// </summary>
        public HiveSkinnedRenderData(int numBones)
        {
            pWorldMatrix = Matrix.Identity;
            pSkinnedTransforms = new Matrix[numBones];
            for (int i = 0; i < numBones; ++i)
            {
                pSkinnedTransforms[i] = Matrix.Identity;
            }
        }
    }
}
