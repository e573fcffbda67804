/*
 * Applies a move to one object, chosen by its runtime type. A component instance takes the whole
 * matrix as its child-to-parent transform. Work planes and work axes take the geometry passed as
 * the new object. Work points take only the translation part of the matrix. Objects of any other
 * type are left unchanged.
 */
namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// This request move the object.
    /// </summary>
    public class MoveRequest : BaseComponentRequest
    {
        private IStorageObject mActiveObject;

        private Entity3d mNewObject;

        private Matrix3d mTransMatrix = Matrix3d.Identity;

        public MoveRequest(FreewayDocument fwDoc, IStorageObject activeObject, Entity3d newObject, Matrix3d transformationMatrix)
            : base(fwDoc)
        {
            mActiveObject = activeObject;
            mNewObject = newObject;
            mTransMatrix = transformationMatrix;
        }

        public override void Execute(ref FreewayStatus status)
        {
            if (mActiveObject is ComponentInstance)
            {
                ComponentInstance parent = (ComponentInstance)mActiveObject;
                parent.ChildToParentTransform = mTransMatrix;
            }
            else if (mActiveObject is FreewayWorkPlane)
            {
                FreewayWorkPlane fPlane = (FreewayWorkPlane)mActiveObject;
                // The cast assumes the caller passed a BoundedPlane for a work plane. Any other
                // Entity3d throws InvalidCastException, and a Line3d is likewise required for an
                // axis.
                BoundedPlane newPlane = (BoundedPlane)mNewObject;
                fPlane.Location = newPlane;
            }
            else if (mActiveObject is FreewayWorkAxis)
            {
                FreewayWorkAxis fAxis = (FreewayWorkAxis)mActiveObject;
                Line3d line = (Line3d)mNewObject;
                fAxis.Location = line;
            }
            else if (mActiveObject is FreewayWorkPoint)
            {
                FreewayWorkPoint fPoint = (FreewayWorkPoint)mActiveObject;
                // Rotation and scale in the matrix are ignored here, and the translation becomes
                // the absolute location. For example, a translation of (10, 0, 5) places the point
                // at (10, 0, 5) whatever its old position.
                fPoint.Location = new Point3d(mTransMatrix.getTranslation());
            }
        }
    }
}
