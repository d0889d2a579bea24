/*
 * Base for per-object render records: objId starts at -1 and renderMode at INVALID.
 */
using RalneVik.ThreadingData.Enums;

namespace RalneVik.ThreadingData.Buffers.Data
{
    public abstract class RenderData
    {
        public int objId;
        public RENDER_MODE renderMode;

        public RenderData()
        {
            objId = -1;
            renderMode = RENDER_MODE.INVALID;
        }
    }
}
