using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// A constraint of the constraint-solver bridge (lost native half) between two rigid bodies, with
    /// the value it holds (a distance or an angle).
    /// </summary>
    public class bc_FIVcsConstraint
    {
        private readonly List<bc_FIVcsConstraint> mOwner;

        internal bc_FIVcsConstraint(List<bc_FIVcsConstraint> owner, string kind, int body1, int body2, double value)
        {
            mOwner = owner;
            Kind = kind;
            Body1 = body1;
            Body2 = body2;
            Value = value;
            owner.Add(this);
        }

        /// <summary>What the constraint holds: "DistPlPl", "DistLnLn", "DistLnPl", "DistPtPl", "AngleLnLn" or "AnglePlPl".</summary>
        public string Kind { get; private set; }

        public int Body1 { get; private set; }

        public int Body2 { get; private set; }

        public double Value { get; private set; }

        /// <summary>Takes the constraint out of the solver.</summary>
        public void DeleteConstraint()
        {
            mOwner.Remove(this);
        }

        /// <summary>Whether the solver holds the constraint in the solve.</summary>
        public bool IsActive { get; set; } = true;
    }
}
