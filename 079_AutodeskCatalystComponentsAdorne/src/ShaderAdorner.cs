/*
 * Applies one shader, identified by a Guid, either through a shared attribute group or on the
 * adorned object itself. When AttributeGroup finds a group, InitializeAttributeGroup adds the
 * shader attribute once during base.OnBegin, and it stays in the group. Otherwise this adorner
 * creates its own attribute, keeps it in mShaderAttribute and removes it in OnEnd.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using System;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Shaders.Highlight;

namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
	public class ShaderAdorner : GraphicalAdorner
	{
		private ShaderAttribute mShaderAttribute;
		private Guid mShader = Guid.Empty;

		public ShaderAdorner(PathedObject adornedObject, Guid shaderIdentifier)
			: base(adornedObject)
		{
			mShader = shaderIdentifier;
		}

		protected override void InitializeAttributeGroup(AttributeGroup g)
		{
			base.InitializeAttributeGroup(g);
			AddAttribute(new ShaderAttribute(mShader));
		}

		protected override void OnBegin(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			// Runs before base.OnBegin, which does nothing further when no group exists.
			if (null == AttributeGroup)
			{
				mShaderAttribute = new ShaderAttribute(mShader);
				AddAttribute(mShaderAttribute);
			}

			base.OnBegin(adorners);
		}

		protected override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			base.OnEnd(adorners);

			if (null == AttributeGroup)
			{
				if (null == mShaderAttribute)
					return;

				RemoveAttribute(mShaderAttribute);
				mShaderAttribute = null;
			}
		}

		#region Properties
		public Guid Shader
		{
			get
			{ return mShader; }
		}

		/// <summary>
		/// Returns the adorner's own attribute if it has one, else the first shader attribute in
		/// the group whose id equals Shader, or null when neither exists.
		/// </summary>
		protected ShaderAttribute ShaderAttribute
		{
			get
			{
				ShaderAttribute result = null;

				if (null != mShaderAttribute)
				{
					result = mShaderAttribute;
				}
				else
				{
					AttributeGroup group = AttributeGroup;

					if (null != group)
					{
						Autodesk.Catalyst.Components.Display.Attributes.Attributes shaderAttributes = group.Attributes.ShaderAttributes;

						foreach (Autodesk.Catalyst.Components.Display.Attributes.Attribute attribute in shaderAttributes)
						{
							ShaderAttribute thisShaderAttribute = attribute as ShaderAttribute;

							if (null != thisShaderAttribute && thisShaderAttribute.ShaderId == Shader)
							{
								result = thisShaderAttribute;
								break;
							}
						}
					}
				}
				return result;
			}
		}
		#endregion
	}
}
