/*
 * Holds the asset container kinds as string constants; each value is the constant's name with
 * underscores dropped, e.g. SKINNED_MODEL is "SKINNEDMODEL".
 */
namespace RalneVik.Kernal.Enums
{
    public static class AssetContainerTypeName
    {
        public const string MODEL = "MODEL";
        public const string SKINNED_MODEL = "SKINNEDMODEL";
        public const string SKELETON = "SKELETON";
        public const string SKINNED_ANIMATIONS = "SKINNEDANIMATIONS";
        public const string TEXTURE = "TEXTURE";
        public const string LARVA_MATERIAL = "LARVAMATERIAL";
        public const string EFFECT = "EFFECT";
    }
}
