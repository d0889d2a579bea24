/*
 * Four screen states, valued 0 to 3 in declaration order.
 */
namespace RalneVik.Kernal.Enums
{
    public enum GameScreenState
    {
        TRANSITION_ON,
        ACTIVE,
        TRANSITION_OFF,
        HIDDEN
    }
}
