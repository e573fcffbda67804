using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Framework.Objects;
using Attribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;

namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
	/// <summary>
	/// A base adorner class for graphical adorners that modify the visual attributes of the
	/// object they are adorning.
	/// </summary>
	public abstract class GraphicalAdorner : Adorner
	{
		public GraphicalAdorner(PathedObject adornedObject)
			: base(adornedObject)
		{
		}

		/// <summary>
		/// A shared attribute group is filled only the first time, while it has no attributes;
		/// after that each adorner only adds its own node path, so adorners with the same group id
		/// share one set of attributes.
		/// </summary>
		protected override void OnBegin(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			AttributeGroup grp = AttributeGroup;
			if (null != grp)
			{
				// Initialize attribute group within shared scene
				if (0 == grp.Attributes.Count)
					InitializeAttributeGroup(grp);
				// Our attribute group has a path already set, so any nodes accessible from our
				// traversal path will become qualified for the former once added to
				// our adorned object
				NodePath path;
				GetNodeAndPathForAdornedObject(out path);
				grp.Add(path);
			}
		}

		/// <summary>
		/// This removes only this object's path from the shared group, and the group's attributes
		/// stay in place for the other adorned objects that still use it.
		/// </summary>
		protected override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			AttributeGroup grp = AttributeGroup;
			if (null != grp)
			{
				NodePath path;
				GetNodeAndPathForAdornedObject(out path);
				grp.Remove(path);
			}
		}

		#region Properties

		/// <summary>
		/// Query if our garbage bin scene contains our attribute group that we've been initialized
		/// with
		/// </summary>
		protected AttributeGroup AttributeGroup
		{
			// This is null when AttributeGroupId is Guid.Empty, when the first element of the
			// adorned object is not a Node, or when that node has no scene; the Add and Remove
			// helpers then fall back to putting attributes directly on the node.
			get
			{
				AttributeGroup result = null;
				if (Guid.Empty != AttributeGroupId && null != AdornedObject)
				{
					Node node = AdornedObject.First as Node;
					if (null != node)
					{
						Autodesk.Catalyst.Components.Display.Scene.Scene scene = node.Scene;
						if (null != scene)
						{
							// Search for our attribute group in the scene's garbage bin, using
							// our attribute group id as our key
							result = scene.GetAttributeGroup(AttributeGroupId);
						}
					}
				}
				return result;
			}
		}
		#endregion

		#region Helpers

		/// <summary>
		/// Retrieves the <see cref="Node"/> that the adorned object belongs to as well as the
		/// path to the <see cref="Node"/>
		/// </summary>
		/// <param name="nodePath">An out paremeter that will contains the <see cref="NodePath"/>
		/// to the retrieved <see cref="Node"/></param>
		public Node GetNodeAndPathForAdornedObject(out NodePath nodePath)
		{
			return Autodesk.Catalyst.Components.Display.Scene.Scene.GetNodeAndPathForPathedObject(AdornedObject, out nodePath);
		}

		/// <summary>
		/// Retrieves the <see cref="Node"/> that the adorned object belongs to as well as the
		/// path to the <see cref="Node"/>.
		/// </summary>
		/// <returns>The <see cref="Node"/> etrieved from the adorned object</returns>
		/// <remarks>
		/// Use this method if you don't need to <see cref="NodePath"/> to the <see cref="Node"/>
		/// </remarks>
		public Node GetNodeForAdornedObject()
		{
			NodePath path;
			return GetNodeAndPathForAdornedObject(out path);
		}

		/// <summary>
		/// Adds an attribute to the attributes group of the adorned object or the object itself.
		/// </summary>
		/// <param name="attribute">The attribute to be added.</param>
		/// <param name="bForceOnObject">If true will always add the <see cref="Attribute"/> to the
		/// adorned object else will determine if the attribute should be added to the attribute
		/// group.</param>
		public virtual void AddAttribute(Attribute attribute, bool bForceOnObject = false)
		{
			AttributeGroup attributeGroup = AttributeGroup;
			if (bForceOnObject || attributeGroup == null)
			{
				if (AdornedObject.Length > 1)
				{
					Node node = null;
					NodePath path = null;
					node = GetNodeAndPathForAdornedObject(out path);
					if (node != null && path != null)
					{
						if (bForceOnObject)
						{
							attribute.OverridePath = path;
							node.Attributes.Add(attribute);
						}
						else
						{
							attribute.OverridePath = path;
							// PopFirst is called on the attribute's OverridePath, which is the
							// same path object just assigned, so the attribute is stored on the
							// head node with the path that is left after the pop.
							Node targetNode = attribute.OverridePath.PopFirst();
							targetNode.Attributes.Add(attribute);
						}
						return;
					}
				}
				else
				{
					// Adding to a single node or the AdornedObject is no longer a path just Node
					Node node = GetNodeForAdornedObject() as Node;
					if (null != node)
					{
						node.Attributes.Add(attribute);
						return;
					}
				}
			}
			else
			{
				attributeGroup.Attributes.Add(attribute);
			}
		}

		protected virtual void AddAttribute(Attribute attribute)
		{
			AddAttribute(attribute, false);
		}

		/// <summary>
		/// Removes an attribute from the attributes group of the adorned object or the object itself.
		/// </summary>
		/// <param name="attribute">The attribute to be added.</param>
		/// <param name="bForceOnObject">If true will always removes the <see cref="Attribute"/>
		/// from the adorned object else will determine if the attribute should be removed from the
		/// attribute group.</param>
		public virtual void RemoveAttribute(Attribute attribute, bool bForceOnObject)
		{
			AttributeGroup attributeGroup = AttributeGroup;
			if (bForceOnObject || attributeGroup == null)
			{
				if (AdornedObject.Length > 1)
				{
					Node node = null;
					NodePath path = null;

					node = GetNodeAndPathForAdornedObject(out path);
					if (node != null && path != null)
					{
						if (bForceOnObject)
						{
							if (null != node && null != node.Attributes &&
								node.Attributes.Contains(attribute))
							{
								node.Attributes.Remove(attribute);
							}
						}
						else
						{
							// This pops from a freshly fetched path, which matches the node that
							// AddAttribute used in its non-forced branch.
							Node targetNode = path.PopFirst();
							if (null != targetNode && null != targetNode.Attributes &&
								targetNode.Attributes.Contains(attribute))
							{
								targetNode.Attributes.Remove(attribute);
							}
						}
						return;
					}
				}
				else
				{
					// Adding to a single node or the AdornedObject is no longer a path just Node
					Node node = GetNodeForAdornedObject() as Node;
					if (null != node && null != node.Attributes && node.Attributes.Contains(attribute))
					{
						node.Attributes.Remove(attribute);
						return;
					}
				}
			}
			else
			{
				attributeGroup.Attributes.Remove(attribute);
			}
		}

		protected void RemoveAttribute(Attribute attribute)
		{
			RemoveAttribute(attribute, false);
		}

		#endregion

		#region Overridables

		/// <summary>
		/// Defines an id 
		/// </summary>
		protected virtual Guid AttributeGroupId { get { return Guid.Empty; } }

		/// <summary>
		/// Virtual method for intializing the shared scenes attribute group
		/// </summary>
		protected virtual void InitializeAttributeGroup(AttributeGroup g)
		{
		}

		#endregion

	}
}
