using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
	public partial class FIAssySolver
	{
		private FreewayComponentInstance mDragInstance;
		private Point3d mDragPoint;
		private Matrix3d mWorldToParent;

		/// <summary>
		/// Starts dragging the last instance on the path (the one a picked face, edge or work feature
		/// lies in) from the picked point. A grounded instance, the model's top one (placed in no
		/// component), or a path with no instance, cannot be dragged.
		/// </summary>
		public bool DragBegin(FreewayOccurrencePath occPath, Point3d dragPoint, FreewayStatus status)
		{
			mDragInstance = occPath == null ? null : occPath.LeafComponentInstance as FreewayComponentInstance;
			if (mDragInstance == null || mDragInstance.Grounded || mDragInstance.Parent == null)
			{
				mDragInstance = null;
				return false;
			}
			mDragPoint = dragPoint;
			// the inverse of the parent's placement (root x ... x parent): the instance's own x the inverse of its path's
			mWorldToParent = mDragInstance.ChildToParentTransform * occPath.NetTransformation.GetInverse();
			return true;
		}

		/// <summary>
		/// Moves the dragged occurrence with the pointer: by the move from the last point to the
		/// target, in the plane facing the view direction. False when no drag was begun.
		/// </summary>
		public bool Drag(Point3d target, Vector3d viewDirection, FreewayStatus status)
		{
			if (mDragInstance == null)
			{
				return false;
			}
			Vector3d move = target - mDragPoint;
			if (viewDirection.length() > 0.0)
			{
				Vector3d view = viewDirection.normal();
				move = move - view * move.dotProduct(view);
			}
			Matrix3d transform = mDragInstance.ChildToParentTransform;
			transform.setTranslation(transform.getTranslation() + mWorldToParent * move);
			// through the instance's undoable placement, so the drag's multi-transaction can undo it
			mDragInstance.SetChildToParentTransform(transform, false);
			mDragPoint = target;
			return true;
		}
	}
}
