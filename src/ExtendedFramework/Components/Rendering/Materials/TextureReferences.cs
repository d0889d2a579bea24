/*
 * Holds one Texture slot per texture reference type, read and written through an indexer that
 * casts TextureReferenceType to an int array position.
 */
using RalneVik.ExtendedFramework.Components.Rendering.Enums;
using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.ExtendedFramework.Components.Rendering.Materials
{
    public sealed class TextureReferences
    {
        Texture[] _textureReferences;

        public Texture this[TextureReferenceType index]
        {
            get
            {
                return _textureReferences[(int)index];
            }

            set
            {
                _textureReferences[(int)index] = value;
            }
        }

        public TextureReferences()
        {
            // Four slots; any enum value whose int is outside 0 to 3 makes the indexer throw
            // IndexOutOfRangeException.
            int numSupportedTexRefs = 4;
            
            _textureReferences = new Texture[numSupportedTexRefs];

            for( int index = 0; index < numSupportedTexRefs; index++ )
                _textureReferences[index] = null;
        }
    }
}
