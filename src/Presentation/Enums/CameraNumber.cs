/*
 * Numbers camera slots one to ten; the camera manager keys its camera dictionary by these values.
 */
namespace RalneVik.Presentation.Enums
{
    public enum CameraNumber
    {
        /// <summary>Default Camera</summary>
        _default = 1,

        _dolly = 2,

        _3 = 3,

        _4 = 4,

        _5 = 5,

        _6 = 6,

        _7 = 7,

        _8 = 8,

        _9 = 9,

        _10 = 10,
    }
}
