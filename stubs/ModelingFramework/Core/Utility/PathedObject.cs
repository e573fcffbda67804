// Stand-in for the modelling framework: an object together with the path of owners it was reached
// through, from the outermost owner to the object itself. It is the object-typed pathed object
// (TypedPathedObject<object, object>), so any path can be read as one and converted from it.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class PathedObject : TypedPathedObject<object, object>
    {
        /// <summary>An empty path.</summary>
        public PathedObject()
        {
        }

        /// <summary>A path of the one object; a path handed in as an object is copied.</summary>
        public PathedObject(object obj)
            : base(obj)
        {
        }

        /// <summary>A path of the objects, outermost first (an array, list or sequence of .NET). A model
        /// object that is itself enumerable (a component's surface groups) is not a list of path items:
        /// it makes a path of the one object.</summary>
        public PathedObject(IEnumerable<object> path)
        {
            string ns = path == null || path is System.Array ? "System" : path.GetType().Namespace;
            if (ns == null || !ns.StartsWith("System"))
                Push(path);
            else
                foreach (object obj in path)
                    Push(obj);
        }

        /// <summary>A copy of the path.</summary>
        public PathedObject(PathedObject other)
            : base(other)
        {
        }
    }
}
