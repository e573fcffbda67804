using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// A rigid body of the constraint-solver bridge (lost native half): the solver moves it by its
    /// transform. The solver is not here, so the transform stays where the body was made.
    /// </summary>
    public class bc_FIVcsRigidBody
    {
        private Matrix3d mTransform = new Matrix3d();

        public bc_FIVcsRigidBody(Plane frame)
        {
            Frame = frame;
        }

        /// <summary>The plane the body was made from.</summary>
        public Plane Frame { get; private set; }

        public bool Grounded { get; set; }

        public Matrix3d GetTransform()
        {
            return mTransform;
        }

        /// <summary>Puts the body at the pose.</summary>
        public void SetTransform(Matrix3d transform)
        {
            mTransform = transform;
        }
    }
}
