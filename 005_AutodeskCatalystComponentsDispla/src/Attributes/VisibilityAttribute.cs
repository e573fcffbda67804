/*
 * Holds a visibility flag, true by default. It stores the flag as "Visible" after the base
 * attribute state, which is nested under "Attribute".
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
	public class VisibilityAttribute : Attribute
	{
		private bool mVisible = true;

		/// <summary>
		/// The parameter sets whether the target starts out visible.
		/// </summary>
		public VisibilityAttribute(bool bVisible)
		{
			mVisible = bVisible;
		}

		public VisibilityAttribute(IRegisteredTypeActivationContext context)
			: base(context)
		{
		}

		public override AttributeTypes AttributeType
		{
			get { return AttributeTypes.Visibility; }
		}

		public bool Visible
		{
			get { return mVisible; }
			set { mVisible = value; }
		}

		public override void Save(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
		{
			context.CurrentStream.PushBase("Attribute");

			base.Save(context);

			context.CurrentStream.PopBase();

			context.CurrentStream.SaveBoolean("Visible", this.mVisible);

		}

		public override void Load(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
		{
			// Only version 0 data is read; other versions leave the flag unchanged.
			if (0 == context.CurrentObject.StorageObjectVersion)
			{
				context.CurrentStream.PushBase("Attribute");

				base.Load(context);

				context.CurrentStream.PopBase();

				context.CurrentStream.LoadBoolean("Visible", out this.mVisible);
			}
		}


		/// <summary>
		/// Visitors are never called back by this attribute.
		/// </summary>
		public override void Accept(IAttributeVisitor visitor) { }
	}
}
