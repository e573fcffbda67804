using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// The constraint-solver bridge of the tweaker (lost native half): the rigid bodies, which of them
    /// are grounded or move as one, and the constraints between them. The solver itself is native and
    /// not here: the bridge records the problem, and each body's solution is where it was made.
    /// </summary>
    public class bc_FIVcsAssySolveContext : IDisposable
    {
        private readonly List<bc_FIVcsRigidBody> mBodies = new List<bc_FIVcsRigidBody>();
        private readonly List<bc_FIVcsConstraint> mConstraints = new List<bc_FIVcsConstraint>();
        private readonly List<List<int>> mRigidSets = new List<List<int>>();

        public bc_FIVcsAssySolveContext(FreewayDocument document)
        {
            Document = document;
        }

        public FreewayDocument Document { get; private set; }

        /// <summary>The constraints in the solver.</summary>
        public List<bc_FIVcsConstraint> Constraints
        {
            get { return mConstraints; }
        }

        /// <summary>A new rigid body at the plane; its id.</summary>
        public int gCreateRigidBody(Plane frame)
        {
            mBodies.Add(new bc_FIVcsRigidBody(frame));
            return mBodies.Count - 1;
        }

        public bc_FIVcsRigidBody GetRigidBody(int id)
        {
            return mBodies[id];
        }

        public void gSetRigidBodyGrounded(int id, bool grounded)
        {
            mBodies[id].Grounded = grounded;
        }

        public bool gIsRigidBodyGrounded(int id)
        {
            return mBodies[id].Grounded;
        }

        /// <summary>The bodies move as one.</summary>
        public void gFormRigidSet(List<int> ids)
        {
            mRigidSets.Add(new List<int>(ids));
        }

        public Matrix3d gGetSolutionTransform_(int id)
        {
            return mBodies[id].GetTransform();
        }

        public void gDistPlPl_nocreate(Plane plane1, int id1, Plane plane2, int id2, bool opposite, double distance, ref bc_FIVcsConstraint constraint)
        {
            constraint = new bc_FIVcsConstraint(mConstraints, "DistPlPl", id1, id2, distance);
        }

        public void gDistLnLn_nocreate(Line3d line1, int id1, Line3d line2, int id2, double distance, Point3d point1, Point3d point2, bool fixedSide, ref bc_FIVcsConstraint constraint)
        {
            constraint = new bc_FIVcsConstraint(mConstraints, "DistLnLn", id1, id2, distance);
        }

        public void gDistLnPl_nocreate(Line3d line, int id1, Plane plane, int id2, double distance, bool fixedSide, Point3d point1, Point3d point2, ref bc_FIVcsConstraint constraint)
        {
            constraint = new bc_FIVcsConstraint(mConstraints, "DistLnPl", id1, id2, distance);
        }

        public void gDistPtPl_nocreate(Point3d point, int id1, Plane plane, int id2, double distance, Point3d helpPoint, ref bc_FIVcsConstraint constraint)
        {
            constraint = new bc_FIVcsConstraint(mConstraints, "DistPtPl", id1, id2, distance);
        }

        public void gAngleLnLn_nocreate(Line3d line1, int id1, Line3d line2, int id2, Vector3d refDirection, int refId, double angle, bool directed, Point3d point1, Point3d point2, ref bc_FIVcsConstraint constraint)
        {
            constraint = new bc_FIVcsConstraint(mConstraints, "AngleLnLn", id1, id2, angle);
        }

        public void gAnglePlPl_nocreate(Plane plane1, int id1, Plane plane2, int id2, Plane refPlane, int refId, Vector3d refDirection, VectorSense sense, double angle, ref bc_FIVcsConstraint constraint)
        {
            constraint = new bc_FIVcsConstraint(mConstraints, "AnglePlPl", id1, id2, angle);
        }

        /// <summary>Lets go of the bodies, constraints and sets.</summary>
        public void Clear()
        {
            mConstraints.Clear();
            mRigidSets.Clear();
            mBodies.Clear();
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
