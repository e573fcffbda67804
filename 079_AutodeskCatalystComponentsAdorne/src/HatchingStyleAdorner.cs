/*
 * Applies a hatching shader to the adorned object, as attributes, for as long as the adorner is
 * active. GetStyleAttributes turns the HatchingStyle into a disabled attribute plus a shader
 * attribute carrying the style's pattern, colour, weight, scale and angle. The result is cached in
 * mAttributes, so OnEnd removes the very instances OnBegin added. Without a style nothing is built
 * and both overrides do nothing.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using System;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Shaders.Hatching;
using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
	public class HatchingStyleAdorner : GraphicalAdorner
	{
		#region Construction and Destruction
		public HatchingStyleAdorner(PathedObject adornedObject)
			: base(adornedObject)
		{ }

		public HatchingStyleAdorner(PathedObject adornedObject, HatchingStyle style)
			: base(adornedObject)
		{
			mStyle = style;
		}
		#endregion Construction and Destruction

		#region Properties
		/// <summary>
		/// Builds the cached collection on first read, so reading it before OnBegin yields the same
		/// instances that OnBegin then adds.
		/// </summary>
		public Autodesk.Catalyst.Components.Display.Attributes.Attributes Attributes
		{
			get
			{
				if (null == mAttributes)
				{
					mAttributes = GetStyleAttributes();
				}
				return mAttributes;
			}
		}
		#endregion Properties

		#region Overrides
		protected override void OnBegin(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			if (null == mAttributes)
			{
				mAttributes = GetStyleAttributes();
			}

			if (null != mAttributes)
			{
				foreach (Autodesk.Catalyst.Components.Display.Attributes.Attribute attr in mAttributes)
				{
					// Goes through the base AddAttribute, which puts each attribute in the shared
					// attribute group when AttributeGroup finds one, and otherwise on the adorned
					// node.
					AddAttribute(attr);
				}
			}
		}

		protected override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			if (null != mAttributes)
			{
				foreach (Autodesk.Catalyst.Components.Display.Attributes.Attribute attr in mAttributes)
				{
					RemoveAttribute(attr);
				}
			}
		}
		#endregion

		#region Helpers

		#region Methods

		protected Autodesk.Catalyst.Components.Display.Attributes.Attributes GetStyleAttributes()
		{
			if (null == mStyle)
				return null;

			Autodesk.Catalyst.Components.Display.Attributes.Attributes attrs = new Display.Attributes.Attributes();

			// Disable everything but me
			DisabledAttribute disable = new DisabledAttribute((byte)196);
			attrs.Add(disable);

			ShaderAttribute shader = new ShaderAttribute(ShaderFactory.kUniqueIdentifier);
			shader.Properties["Hatching.PatternId"] = mStyle.PatternId;
			shader.Properties["Hatching.LineColor"] = mStyle.LineColor;
			shader.Properties["Hatching.LineWeight"] = mStyle.LineWeight;
			shader.Properties["Hatching.Scale"] = mStyle.Scale;
			shader.Properties["Hatching.Angle"] = mStyle.Angle;
			// Uses the same byte value given to the DisabledAttribute above.
			shader.ClientId = (byte)196;
			attrs.Add(shader);
			return attrs;
		}
		#endregion Methods

		#endregion Helpers

		#region Fields
		private Autodesk.Catalyst.Components.Display.Attributes.Attributes mAttributes;
		private HatchingStyle mStyle;
		#endregion
	}
}
