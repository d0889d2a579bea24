/*
 * INVALID is -2, so ROOT is -1, OBJ_1 through OBJ_18 run 0 to 17, and NUM_RENDER_BUFFER_OBJECTS
 * equals 18.
 */
namespace RalneVik.ThreadingData.Enums
{
	public enum RENDER_BUFFER_ID
	{
	    INVALID = -2,
		ROOT,

        OBJ_1,
        OBJ_2,
        OBJ_3,
        OBJ_4,
        OBJ_5,
        OBJ_6,
        OBJ_7,
        OBJ_8,
        OBJ_9,
        OBJ_10,
        OBJ_11,
        OBJ_12,
        OBJ_13,
        OBJ_14,
        OBJ_15,
        OBJ_16,
        OBJ_17,
        OBJ_18,

	   NUM_RENDER_BUFFER_OBJECTS,
	};
}
