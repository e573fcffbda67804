/*
 * While the adorner is active, this moves the adorned object's scene node out of its parent group
 * and into an imposter group that sits beside that parent. OnBegin finds the node's single parent
 * and takes that parent's imposter group from a static map, or creates one. A new group is added
 * under the grandparent with a visibility attribute of priority 64 and dynamic longevity. The node
 * is then reparented into the group. OnEnd moves the node back and removes the group once no
 * children remain.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Adorners.Adorners;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;

using Attribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;

namespace Autodesk.Catalyst.Components.Body.Adorners
{
	class CoalescedModificationAdorner<T> : GraphicalAdorner
		where T : Objects.Entity
	{
		//
		// stuff for a constructor
		//

		public CoalescedModificationAdorner(PathedObject pathObj
											, Objects.Entities<T> e
											)
			: base(pathObj)
		{
			mEntities = e;
		}

		//
		// stuff for OnBegin
		//

		private static Dictionary<Group, ImposterGroup> _kImposterMap = new Dictionary<Group, ImposterGroup>();

		protected override void OnBegin(Framework.Objects.Adorners adorners)
		{
			base.OnBegin(adorners);

			Node ourNode = GetNodeForAdornedObject();
			// Nodes with more than one parent are left alone, and mContainer stays null, so OnEnd
			// does nothing for them.
			if ((ourNode != null) && ourNode.HasSingleParent)
			{
				ImposterGroup imposterGroup = null;
				mContainer = ourNode.SingularParent;
				// A group is created only when the container has one parent, because the imposter
				// group is added under that parent as the container's sibling.
				if ((mContainer != null) && !_kImposterMap.TryGetValue(mContainer, out imposterGroup) && mContainer.HasSingleParent)
				{
					imposterGroup = new ImposterGroup(mContainer);

					_kImposterMap.Add(mContainer, imposterGroup);

					mContainer.SingularParent.AddNode(imposterGroup);

					Attribute visibility = new VisibilityAttribute(true);
					visibility.Priority = 64;
					imposterGroup.Attributes.Add(visibility);
					imposterGroup.Attributes.SetLongevity(LongevityAttribute.Durations.Dynamic, 0);
				}

				// Null when no group existed and the container has several parents, so the node
				// stays where it is.
				if (imposterGroup != null)
					ourNode.ReParent(mContainer, imposterGroup);
			}
		}

		protected override void OnEnd(Framework.Objects.Adorners adorners)
		{
			ImposterGroup imposterGroup = null;
			if (mContainer != null && _kImposterMap.TryGetValue(mContainer, out imposterGroup))
			{
				Node ourNode = GetNodeForAdornedObject();
				if (ourNode != null)
				{
					ourNode.ReParent(imposterGroup, mContainer);

					// When the last adorned node leaves, the empty group is removed from the scene
					// and the map, so a later OnBegin builds a fresh one.
					if (imposterGroup.Children == 0)
					{
						imposterGroup.SingularParent.RemoveNode(imposterGroup);
						_kImposterMap.Remove(mContainer);
					}
				}
			}

			base.OnEnd(adorners);
		}

		private Objects.Entities<T> mEntities;
		private Group mContainer;
	}
}
