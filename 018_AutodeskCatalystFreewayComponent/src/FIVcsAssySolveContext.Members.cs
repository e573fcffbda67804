using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
    public partial class FIVcsAssySolveContext
    {
        /// <summary>
        /// Joins the rigid bodies of the constraint's two occurrences (each cut to its top-level
        /// occurrence) with the constraint's joint; id1 and id2 get the two bodies' ids. Returns
        /// true when the joint is one the solve has to leave out, which it is when disable is set.
        /// </summary>
        public unsafe bool AddConstraint(FreewayAssyConstraint constraint, bool usePickPoints, bool disable, int* id1, int* id2)
        {
            FreewayOccurrencePath occPath1;
            FreewayOccurrencePath occPath2;
            GetNewOccPaths(constraint.FreewayTrackGeometry1.OccurrencePath, constraint.FreewayTrackGeometry2.OccurrencePath, out occPath1, out occPath2);

            VCSRigidBody* body1 = GetRigidBodyForOccPath(occPath1, id1);
            VCSRigidBody* body2 = GetRigidBodyForOccPath(occPath2, id2);
            return NativeModule.AddJoint(GetVCSSystem(true), body1, body2, (int)constraint.GetConstraintType(), usePickPoints, disable);
        }

        /// <summary>
        /// A new rigid body for the occurrence, placed where the occurrence is, under the next id.
        /// </summary>
        public unsafe VCSRigidBody* CreateRigidBodyForOccPath(FreewayOccurrencePath occurrencePath, int* rigidBodyId)
        {
            Matrix3d placement = occurrencePath.NetTransformation;
            double* position = stackalloc double[16];
            for (int i = 0; i < 16; i++)
            {
                position[i] = placement[i];
            }
            VCSRigidBody* body = NativeModule.CreateRigidBody(GetVCSSystem(true), position);

            *rigidBodyId = mID;
            mRigidBodyIdMap[(uint)mID] = new FIVcsRigidBody(body, occurrencePath);
            mID++;
            return body;
        }

        /// <summary>
        /// A grounded body keeps its place while the others are solved around it. An unknown id
        /// changes nothing.
        /// </summary>
        public unsafe void SetRigidBodyGrounded(int id, bool grounded)
        {
            FIVcsRigidBody rigidBody = GetRigidBody(id);
            if (rigidBody != null)
            {
                NativeModule.SetRigidBodyGrounded(GetVCSSystem(true), rigidBody.GetVcsRigidBody(), grounded);
            }
        }

        /// <summary>
        /// Where the solve has placed the body.
        /// </summary>
        public unsafe Matrix3d GetRigidBodyPosition(FIVcsRigidBody rigidBody)
        {
            double* position = stackalloc double[16];
            NativeModule.GetRigidBodyPosition(rigidBody.GetVcsRigidBody(), position);
            Matrix3d placement = new Matrix3d();
            for (int i = 0; i < 16; i++)
            {
                placement[i] = position[i];
            }
            return placement;
        }
    }
}
