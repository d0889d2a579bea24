/*
 * String tags that tell skinned scene objects apart from unskinned ones.
 */
namespace RalneVik.Kernal.Enums
{
    public static class SceneObjectTypeName
    {        
        public const string UNSKINNED = "UNSKINNED";
        public const string SKINNED = "SKINNED";
    }
}
