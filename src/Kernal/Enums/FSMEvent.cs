/*
 * Lists the events the finite state machine passes to a state's transition lookup, and
 * RemoveTransition checks every member. Event_StateComplete is set to 1, so the next four members
 * take 2 through 5 in order. The save point events are numbered explicitly from 101 to 127, and
 * the two negative values lie apart from both ranges.
 */
namespace RalneVik.Kernal.Enums
{
    public enum FSMEvent
    {
        Event_Invalid = -1001,
        Event_Back = -1000,
        Event_StateComplete =    0x00000001,
        Event_NIS1,
        Event_NIS2,
        Event_InGameXbox,
        Event_PauseToTitle,
        
        Event_LoadSavePoint1 = 101,
        Event_LoadSavePoint2 = 102,
        Event_LoadSavePoint3 = 103,
        Event_LoadSavePoint4 = 104,
        Event_LoadSavePoint5 = 105,
        Event_LoadSavePoint6 = 106,
        Event_LoadSavePoint7 = 107,
        Event_LoadSavePoint8 = 108,
        Event_LoadSavePoint9 = 109,
        Event_LoadSavePoint10 = 110,
        Event_LoadSavePoint11 = 111,
        Event_LoadSavePoint12 = 112,
        Event_LoadSavePoint13 = 113,
        Event_LoadSavePoint14 = 114,
        Event_LoadSavePoint15 = 115,
        Event_LoadSavePoint16 = 116,
        Event_LoadSavePoint17 = 117,
        Event_LoadSavePoint18 = 118,
        Event_LoadSavePoint19 = 119,
        Event_LoadSavePoint20 = 120,
        Event_LoadSavePoint21 = 121,
        Event_LoadSavePoint22 = 122,
        Event_LoadSavePoint23 = 123,
        Event_LoadSavePoint24 = 124,
        Event_LoadSavePoint25 = 125,
        Event_LoadSavePoint26 = 126,
        Event_LoadSavePoint27 = 127,
    }
}
