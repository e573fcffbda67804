// Stand-in for the modeller's object model: the assembly constraints of a component, in order.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyConstraints : IEnumerable<FreewayAssyConstraint>
    {
        private readonly List<FreewayAssyConstraint> mConstraints = new List<FreewayAssyConstraint>();

        /// <summary>Adds the constraint at the end (for a preview as well).</summary>
        public void AddAssyConstraint(FreewayAssyConstraint constraint, bool preview)
        {
            mConstraints.Add(constraint);
        }

        public IEnumerator<FreewayAssyConstraint> GetEnumerator()
        {
            return mConstraints.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>Puts the constraint back at the index (for a preview as well); an index outside the list appends it.</summary>
        public void InsertAssyConstraint(FreewayAssyConstraint constraint, int index, bool preview)
        {
            if (index < 0 || index > mConstraints.Count)
                mConstraints.Add(constraint);
            else
                mConstraints.Insert(index, constraint);
        }

        /// <summary>Removes the constraint (for a preview as well).</summary>
        public void RemoveAssyConstraint(FreewayAssyConstraint constraint, bool preview)
        {
            mConstraints.Remove(constraint);
        }
    
        /// <summary>Refreshes the constraints' nodes in the browser (the host's tree; none here).</summary>
        public void UpdateBrowser(bool expand)
        {
        }
        private readonly List<FreewayAssyConstraint> mConstraintsAddedToBrowser = new List<FreewayAssyConstraint>();

        /// <summary>The constraints the browser shows (not the previews).</summary>
        public List<FreewayAssyConstraint> ConstraintsAddedToBrowser
        {
            get { return mConstraintsAddedToBrowser; }
        }

        public bool Contains(FreewayAssyConstraint constraint)
        {
            return mConstraints.Contains(constraint);
        }
    }
}
