/*
 * Holds a flag saying whether a node receives shadows, true by default. It stores the flag after
 * the base attribute state, which is nested under "Attribute".
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
	public class ShadowReceiveAttribute : Attribute
	{
		private bool mShadowReceive = true;

		public ShadowReceiveAttribute(bool shadowReceive)
		{
			this.mShadowReceive = shadowReceive;
		}

		public ShadowReceiveAttribute(IRegisteredTypeActivationContext context)
			: base(context)
		{
		}

		public override AttributeTypes AttributeType
		{
			get { return AttributeTypes.ShadowReceive; }
		}

		public bool ShadowReceive
		{
			get { return this.mShadowReceive; }
			set { this.mShadowReceive = value; }
		}

		public override void Save(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
		{
			context.CurrentStream.PushBase("Attribute");

			base.Save(context);

			context.CurrentStream.PopBase();

			context.CurrentStream.SaveBoolean("Receive", this.mShadowReceive);

		}

		public override void Load(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
		{
			// Any version other than 0 is ignored, leaving the flag at its current value.
			if (0 == context.CurrentObject.StorageObjectVersion)
			{
				context.CurrentStream.PushBase("Attribute");

				base.Load(context);

				context.CurrentStream.PopBase();

				context.CurrentStream.LoadBoolean("Receive", out this.mShadowReceive);
			}
		}

		/// <summary>
		/// Visitors are never called back by this attribute.
		/// </summary>
		public override void Accept(IAttributeVisitor visitor) { }

	}
}
