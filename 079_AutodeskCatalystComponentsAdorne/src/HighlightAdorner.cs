/*
 * Shows selection or selection-preview highlighting by driving ShaderAdorner with a shader picked
 * from the style, sharing one attribute group per style. MapToShader supplies the shader id to the
 * base constructor. AttributeGroupId asks the scene for a group key built from the style's fixed
 * id and ObjectIdClass, which lets GraphicalAdorner find the shared group. When that group is
 * still empty, InitializeAttributeGroup fills it once. Each attribute passing through AddAttribute
 * here gets a priority bump in Selection style when below 255, and matching shaders get highlight
 * settings.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using System;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Shaders.Selection;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Display.Shaders.Highlight;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Services;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Services;

namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
	public class HighlightAdorner : ShaderAdorner
	{
		private HighlightAdornerStyles mHighlightStyle;

		// Style to shader map
		private static Guid MapToShader(HighlightAdornerStyles style)
		{
			Guid result = Guid.Empty;
			switch (style)
			{
				case HighlightAdornerStyles.Selection:
					result = Catalyst.Components.Display.Shaders.Selection.ShaderFactory.kUniqueIdentifier;
					break;
				case HighlightAdornerStyles.SelectionPreview:
					result = Catalyst.Components.Display.Shaders.Highlight.ShaderFactory.kUniqueIdentifier;
					break;
			}
			return result;
		}

		public HighlightAdorner(PathedObject adornedObject, HighlightAdornerStyles style) : base (adornedObject, MapToShader(style))
		{
			mHighlightStyle = style;
		}

		protected override Guid AttributeGroupId
		{
			get { return MapToAttributeGroup(mHighlightStyle); }
		}

		/// <summary>
		/// Runs only when GraphicalAdorner.OnBegin sees the group with no attributes, so these
		/// attributes are added once per shared group. The base call adds the style's shader
		/// attribute through AddAttribute, which reaches the shared group because AttributeGroup
		/// finds it.
		/// </summary>
		protected override void InitializeAttributeGroup(AttributeGroup g)
		{
			base.InitializeAttributeGroup(g);

			// Not apply to any Selection Adorners
			if (!ApplicationService.OldHighlight)
			{
				VisibilityAttribute visibility = new VisibilityAttribute(true);
				visibility.Priority = (byte)20;
				visibility.QualifiedNodes = (ushort)8;
				// Added straight to the group, so this attribute skips the Selection priority bump
				// that the attributes below receive via AddAttribute.
				g.Attributes.Add(visibility);

				// Let these pass
				DisabledAttribute disable = new DisabledAttribute(DisabledAttribute.AttributeTypes.Visibility,
					(byte)164);
				AddAttribute(disable);

				disable = new DisabledAttribute((byte)168);
				AddAttribute(disable);

				disable = new DisabledAttribute(DisabledAttribute.AttributeTypes.Prototypical);
				AddAttribute(disable);

				// If the scene has not been frozen, then add a longevity attribute
				if ((0 == ((int)g.Attributes.NodeDirtyFlags & 32)))
				{
					LongevityAttribute longevity = new LongevityAttribute(LongevityAttribute.Durations.Temporary);
					g.Attributes.Add(longevity);
				}
			}
		}

		#region Overrides

		#region Methods
		public override void AddAttribute(Catalyst.Components.Display.Attributes.Attribute attribute, bool bForceOnObject = false)
		{
			ShaderAttribute shader = attribute as ShaderAttribute;

			// The 255 check keeps the byte from wrapping to 0: a priority of 20 becomes 21, while
			// 255 stays 255.
			if ((HighlightStyle == HighlightAdornerStyles.Selection) &&
				(255 != attribute.Priority))
			{
				attribute.Priority = (byte)((uint)attribute.Priority + 1);
			}

			if (null != shader)
			{
				if (shader.ShaderId == Catalyst.Components.Display.Shaders.Highlight.ShaderFactory.kUniqueIdentifier ||
					shader.ShaderId == Catalyst.Components.Display.Shaders.Selection.ShaderFactory.kUniqueIdentifier)
				{
					_ConfigureHighlight(shader);
				}
			}
			base.AddAttribute(attribute, bForceOnObject);
		}
		#endregion Methods

		#region Properties
		public override AdornerFlags Flags
		{
			get { return (AdornerFlags)(Framework.Objects.AdornerFlags.Announce); }
		}

		public HighlightAdornerStyles HighlightStyle
		{
			get { return mHighlightStyle; }
		}

		#endregion Properties

		#endregion Overrides

		#region Helpers

		#region Methods

		/// <summary>
		/// Set any specific configurations to compsoing shader
		/// </summary>
		/// <param name="shaderAtt"></param>
		protected virtual void _ConfigureHighlight(ShaderAttribute shaderAtt)
		{
			if (!ApplicationService.OldHighlight)
			{
				if (HighlightStyle == HighlightAdornerStyles.SelectionPreview)
				{
					// Alpha values come out as (int)(0.30f * 255) = 76 and (int)(0.15f * 255) =
					// 38.
					shaderAtt.Properties.Add("Highlight.BaseColor", Color.FromArgb(((int)(.30f * 255)),Color.White));
					shaderAtt.Properties.Add("Highlight.BackFaceColor", Color.FromArgb(((int)(.15f * 255)), Color.Black));
					shaderAtt.Properties.Add("Highlight.LineColor", Color.Black);
					shaderAtt.Properties.Add("Highlight.LineWidth", 2);
					shaderAtt.Properties.Add("Highlight.UseLines", true);
					shaderAtt.Properties.Add("Highlight.UseGlow", false);
					shaderAtt.Properties.Add("Highlight.BurnVisibleLines", true);
					shaderAtt.DynamicComposite = true;
				}
				else
				{
					// The Selection style only passes ObjectIdClass, the same value used in
					// building the group key.
					shaderAtt.Properties.Add("Highlight.ObjectIdClass", ObjectIdClass);
				}
			}
		}

		/// <summary>
		/// Map the highlight style to an attribute group 
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		protected virtual Guid MapToAttributeGroup(HighlightAdornerStyles style)
		{
			Guid result = Guid.Empty;
			switch (style)
			{
				case HighlightAdornerStyles.Selection:
					result = _kHighlightGroupId;
					break;
				case HighlightAdornerStyles.SelectionPreview:
					result = _kHighlightPreviewGroupId;
					break;
			}

			// Without a scene, or for a style with no fixed id, the raw id is returned. For
			// unmapped styles that is Guid.Empty, so AttributeGroup then finds no group and
			// attributes go on the node instead.
			Guid key = result;
			if (Guid.Empty != result && null != AdornedObject)
			{
				Node node = AdornedObject.First as Node;
				if (null != node)
				{
					Autodesk.Catalyst.Components.Display.Scene.Scene scene = node.Scene;
					if (null != scene)
					{
						// NOTE:  This encapsulates updates to the adorners and the adorned objects
						// since they live within the same scene
						key = scene.GetAttributeGroupKey(result, ObjectIdClass);
					}
				}
			}

			return key;
		}

		#endregion Methods

		#region Properties

		/// <summary>
		/// Overriding this changes both the key requested from the scene and the class handed to
		/// the Selection shader.
		/// </summary>
		protected virtual Guid ObjectIdClass { get { return Autodesk.Catalyst.Components.Interfaces.Names.ObjectIdClass.Bodies; } }

		#endregion Properties

		#region Data

		/// <summary>
		/// Fixed base ids, one per handled style, that MapToAttributeGroup turns into per-scene
		/// keys.
		/// </summary>
		private static Guid _kHighlightGroupId = new Guid("168F93AC-5210-47F0-AEFB-1699B783DD6C");
		private static Guid _kHighlightPreviewGroupId = new Guid("F4734A4A-9FC7-41F7-AA80-BEAADB84080A");

		#endregion Data

		#endregion Helpers
	}
}
