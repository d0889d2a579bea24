/*
 * Read-only mesh list that adds lookup by mesh name.
 */
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Rendering.Models
{
    public class SkinnedModelMeshCollection : System.Collections.ObjectModel.ReadOnlyCollection<SkinnedModelMesh>
    {
        public SkinnedModelMeshCollection( IList<SkinnedModelMesh> list ) : base( list ) { }

        /// <summary>
        /// Linear search that returns the first mesh with an exactly equal name, or null when none
        /// matches; a later mesh sharing a name is never returned.
        /// </summary>
        public SkinnedModelMesh this[string name]
        {
            get
            {
                for( int i = 0; i < Count; i++ )
                {
                    if( this[i].pName == name )
                        return this[i];
                }

                return null;
            }
        }
    }
}
