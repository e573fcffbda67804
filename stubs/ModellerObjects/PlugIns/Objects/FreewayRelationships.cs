// Stand-in for the modeller's object model: the assembly relationships of a component.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayRelationships : System.Collections.IEnumerable
    {
        private readonly List<object> mRelationships = new List<object>();

        public int Count
        {
            get { return mRelationships.Count; }
        }

        /// <summary>Adds the relationship, which gets this list as its parent.</summary>
        public void Add(FreewayRelationship relationship)
        {
            mRelationships.Add(relationship);
            relationship.Parent = this;
        }

        /// <summary>Removes the relationship; it keeps its parent.</summary>
        public bool Remove(FreewayRelationship relationship)
        {
            return mRelationships.Remove(relationship);
        }
    
        /// <summary>Refreshes the relationships' nodes in the browser (the host's tree; none here).</summary>
        public void UpdateBrowser(bool expand)
        {
        }
    
        public System.Collections.IEnumerator GetEnumerator()
        {
            return mRelationships.GetEnumerator();
        }

        /// <summary>The relationships whose entities no longer exist (checked by the kernel; none here).</summary>
        public List<FreewayRelationship> InvalidRelationships()
        {
            return new List<FreewayRelationship>();
        }
    }
}
