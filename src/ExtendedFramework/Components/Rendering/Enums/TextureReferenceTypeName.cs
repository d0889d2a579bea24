/*
 * Maps the four texture type names to TextureReferenceType values. The name constants double as
 * the switch labels, so matching is exact and case-sensitive.
 */
using System;

namespace RalneVik.ExtendedFramework.Components.Rendering.Enums
{
    public static class TextureReferenceTypeName
    {
        public const String DIFFUSE_MAP = "DIFFUSE_MAP";
        public const String NORMAL_MAP = "NORMAL_MAP";
        public const String SPECULAR_MAP = "SPECULAR_MAP";
        public const String AMBIENT_OCCLUSION_MAP = "AMBIENT_OCCLUSION_MAP";

        public static TextureReferenceType GetTextureContainerType( String texTypeName )
        {
            TextureReferenceType type = TextureReferenceType.INVALID;

            switch( texTypeName )
            {
                case DIFFUSE_MAP:
                    type = TextureReferenceType.DIFFUSE;
                    break;
                case NORMAL_MAP:
                    type = TextureReferenceType.NORMAL;
                    break;
                case SPECULAR_MAP:
                    type = TextureReferenceType.SPECULAR;
                    break;
                case AMBIENT_OCCLUSION_MAP:
                    type = TextureReferenceType.AMBIENT_OCCLUSION;
                    break;
                // Any other name, null or a different case such as diffuse_map included, throws
                // NotImplementedException, so the INVALID initial value above is never returned.
                default: {
                        throw new System.NotImplementedException();
                    }
            }

            return type;
        }
    }
}
