using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
    public partial class FIAssySolver
    {
        /// <summary>
        /// One solve of every constraint below the active model: the constraints are validated,
        /// each valid one that is not suppressed joins the rigid bodies of its two occurrences,
        /// the grounded occurrences are fixed, and the solved positions are written back to the
        /// instances. With disableConstraints the joints that have to be left out are left out;
        /// bDisableConstraints is set when there is such a joint. Returns null when the solve
        /// succeeds, and when there is nothing to solve.
        /// </summary>
        private unsafe FreewayErrorCode Solve(bool disableConstraints, ref bool bDisableConstraints)
        {
            ComponentInstance modelInstance = (mFwdoc.ActiveModelSheet as ModelSheet3D).Model.ComponentInstance;
            GetPostOrderComponentsList(modelInstance);

            FIAssemblyUtil.ValidateAssyConstraints(mPostOrderComponents, mPreview);
            if (mConstraintToCreateOrEdit != null)
            {
                mSameConstraintExists = FIAssemblyUtil.SameConstraintExists(mPostOrderComponents, mConstraintToCreateOrEdit);
            }

            foreach (FreewayComponent component in mPostOrderComponents)
            {
                foreach (FreewayAssyConstraint constraint in FIAssemblyUtil.GetOrderedConstraints(component))
                {
                    if (constraint.IsSuppressed() || !constraint.GetValidity())
                    {
                        continue;
                    }
                    int id1 = -1;
                    int id2 = -1;
                    if (mVcsSolveContext.AddConstraint(constraint, UsePickPoints(constraint, false), disableConstraints, &id1, &id2))
                    {
                        bDisableConstraints = true;
                    }
                    GroundFixedEntities(constraint, id1, id2);
                    StoreComponentInstancePosition(id1, id2);
                }
            }

            // No constraint joined any occurrence, so nothing moves.
            if (mRigidBodyPositions.Count == 0)
            {
                return null;
            }

            // Grounded instances stay, and so do the occurrences the caller asked to hold.
            for (int id = 0; id < mVcsSolveContext.GetRigidBodiesCount(); id++)
            {
                FIVcsRigidBody rigidBody = mVcsSolveContext.GetRigidBody(id);
                FreewayOccurrencePath occPath = rigidBody.GetOccurrencePath();
                bool grounded = rigidBody.GetComponentInstance().Grounded;
                if (mOccurrencePathsToGround != null)
                {
                    foreach (FreewayOccurrencePath groundPath in mOccurrencePathsToGround)
                    {
                        grounded |= groundPath.Contains(occPath);
                    }
                }
                if (grounded)
                {
                    mVcsSolveContext.SetRigidBodyGrounded(id, true);
                }
            }

            if (!mVcsSolveContext.Solve(0, true))
            {
                return new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_SOLVER_INCONSISTENT_CONSTRAINTS);
            }

            foreach (FIVcsRigidBodyPosition position in mRigidBodyPositions)
            {
                position.SetPosition(mVcsSolveContext.GetRigidBodyPosition(position.GetRigidBody()));
            }
            SetFinalComponentInstancePosition();
            return null;
        }
    }
}
