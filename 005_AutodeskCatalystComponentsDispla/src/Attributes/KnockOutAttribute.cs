/*
 * Attribute of type KnockOut that carries no data of its own. Visiting it does nothing, and saving
 * or loading only wraps the base Attribute state in a base section named "Attribute".
 */
using System;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
	public class KnockOutAttribute : Attribute
	{
		/// <summary>
		/// Default <see cref="KnockOutAttribute"/>.
		/// </summary>
		public static KnockOutAttribute Default = new KnockOutAttribute();

		public KnockOutAttribute()
		{
		}

		public KnockOutAttribute(IRegisteredTypeActivationContext context)
			: base(context)
		{
		}

		#region Attribute Members

		/// <summary>
		/// Returns without calling the visitor, so visitor passes over attributes get nothing from
		/// this one.
		/// </summary>
		public override void Accept(IAttributeVisitor visitor)
		{
			return;
		}

		public override Attribute.AttributeTypes AttributeType
		{
			get { return AttributeTypes.KnockOut; }
		}

		#endregion

		#region IStorableObject Members

		public override void Save(IStorageContext context)
		{
			// This PushBase/PopBase pair must match the one in Load, so the base fields are read
			// back from the same section they were written to.
			context.CurrentStream.PushBase("Attribute");
			base.Save(context);
			context.CurrentStream.PopBase();
		}

		public override void Load(IStorageContext context)
		{
			// Only storage version 0 is read; for any other version nothing is loaded and the base
			// state stays as constructed.
			if (0 == context.CurrentObject.StorageObjectVersion)
			{
				context.CurrentStream.PushBase("Attribute");
				base.Load(context);
				context.CurrentStream.PopBase();
			}
		}
		#endregion
	}

}
