/*
 * A read-only list of mesh parts; ReadOnlyCollection wraps the given list without copying, so
 * changes to that list show through.
 */
using System.Collections.Generic;

namespace RalneVik.ExtendedFramework.Components.Rendering.Models
{
    public class SkinnedModelMeshPartCollection : System.Collections.ObjectModel.ReadOnlyCollection<SkinnedModelMeshPart>
    {
        public SkinnedModelMeshPartCollection( IList<SkinnedModelMeshPart> list ) : base( list ) { }
    }
}
