/*
 * Holds one transform as separate translation, orientation and scale, in the order ReadPose fills
 * it.
 */
using Microsoft.Xna.Framework;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Animation
{
    public struct Pose
    {
        public Vector3 Translation;
        public Quaternion Orientation;
        public Vector3 Scale;
    }
}
