/*
 * Attaches three attributes to the top node of the adorned object's path while active: a
 * visibility attribute set to false, a disabled attribute tied to it with the path as its
 * override, and a traversal attribute over the path. These bypass the base AddAttribute and the
 * attribute group, going straight on the top node. OnEnd removes them in reverse order and clears
 * every field, so a repeated OnEnd returns early.
 */
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Framework.Objects;


namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
	public class IsolationAdorner : GraphicalAdorner
	{
		public IsolationAdorner(PathedObject adornedObject)
			: base(adornedObject)
		{
		}


		protected override void OnBegin(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			NodePath path = null;
			GetNodeAndPathForAdornedObject(out path);

			// After PopFirst, path serves as the override and traversal path, so its state after
			// this call matters to both attributes.
			mTopNode = path.PopFirst();

			mVisibilityAttribute = new VisibilityAttribute(false);
			mDisabledAttribute = new DisabledAttribute(mVisibilityAttribute);
			mDisabledAttribute.OverridePath = path;
			mTraversalAttribute = new TraversalAttribute(path,
									TraversalFlags.Aggregate | TraversalFlags.Trim |
									TraversalFlags.PathOverride);

			mTopNode.Attributes.Add(mVisibilityAttribute);
			mTopNode.Attributes.Add(mDisabledAttribute);
			mTopNode.Attributes.Add(mTraversalAttribute);
		}

		protected override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			if (null == mTopNode)
				return;

			mTopNode.Attributes.Remove(mTraversalAttribute);
			mTopNode.Attributes.Remove(mDisabledAttribute);
			mTopNode.Attributes.Remove(mVisibilityAttribute);

			mTraversalAttribute = null;
			mDisabledAttribute = null;
			mVisibilityAttribute = null;
			mTopNode = null;
		}

		private Node mTopNode;
		private VisibilityAttribute mVisibilityAttribute;
		private DisabledAttribute mDisabledAttribute;
		private TraversalAttribute mTraversalAttribute;
	}
}
