/*
 * Holds one object's drawing state as public arrays (mXforms, mColours, mCxformMuls, mCxformAdds,
 * mTextures, mTextureMatrices, mBatchesData, mVertices) plus mVertexAddPoint and mIsGeomUpdated.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FiX.Impl;

namespace RalneVik.ThreadingData.Buffers.Data
{
    public class FiXRenderData : RenderData
    {
        public Matrix[] mXforms;

        public Vector4[] mColours;
        public Vector4[] mCxformMuls;
        public Vector4[] mCxformAdds;
        public Texture2D[] mTextures;
        public Matrix[] mTextureMatrices;
        public int[] mBatchesData;

        public VertexPositionChunk2[] mVertices;

        public int mVertexAddPoint;
        public bool mIsGeomUpdated;

        /// <summary>
        /// Every array starts null, so whoever fills this record must assign them before indexing.
        /// mVertexAddPoint starts at 0 and mIsGeomUpdated at false.
        /// </summary>
        public FiXRenderData()
        {
            mXforms = null;
            mColours = null;
            mCxformMuls = null;
            mCxformAdds = null;
            mTextures = null;
            mTextureMatrices = null;
            mBatchesData = null;
            mVertices = null;
            mVertexAddPoint = 0;
            mIsGeomUpdated = false;
        }

    }
}
