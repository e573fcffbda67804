using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
	/// <summary>
	/// This Attribute specifies that a mesh against which it is applied should face the camera
	/// as it moves around the scene.
	/// 
	/// There are two styles of billboarding. The first, Screen, forces the mesh
	/// to point toward the camera, regardless of the view direction. The second style,
	/// Axial, specifies a direction about which the billboarding is constrained.
	/// 
	/// This class only contains the billboarding parameters and does not by itself
	/// perform any billboarding calculations.
	/// </summary>
	public class BillboardingAttribute : Attribute
	{
		//
		// Types
		//
		/// <summary>
		/// Different styles of billboarding.
		/// </summary>
		public enum BillboardingStyle : byte
		{
			/// <summary>
			/// Forces the mesh to face the camera no matter the angle between the camera and the mesh.
			/// </summary>
			Screen = 0x01,

			/// <summary>
			/// Constrains the mesh to only rotate about the specified axis.
			/// </summary>
			Axial = 0x02
		};

		//
		// Fields
		//
		private BillboardingStyle mStyle = BillboardingStyle.Screen;
		/// <summary>
		/// The axis defaults to Z, and with the Screen style it is stored but plays no part.
		/// </summary>
		private Vector3d mAxis = Vector3d.kAxisZ;

		//
		// Construction
		//
		public BillboardingAttribute()
		{
			this.mStyle = BillboardingStyle.Screen;
		}
		/// <summary>
		/// Passing an axis switches the style to Axial, and there is no other way to set it.
		/// </summary>
		public BillboardingAttribute(Vector3d axis)
		{
			this.mStyle = BillboardingStyle.Axial;
			this.mAxis = axis;
		}
		/// <summary>
		/// Creates a new Billboard Attribute with the specified activation context.
		/// This constructor is meant for use by the activation mechanism only.
		/// </summary>
		/// <param name="context">The activation context.</param>
		public BillboardingAttribute(IRegisteredTypeActivationContext context)
			: base(context)
		{

		}

		//
		// Properties
		//
		public BillboardingStyle Style
		{
			get { return this.mStyle; }
		}

        public Vector3d Axis
        {
            get { return this.mAxis; }
        }

        public override AttributeTypes AttributeType
        {
            get { return AttributeTypes.Billboarding; }
        }

        /// <summary>
        /// Adds the hint, attribute and KeepUpFlag dirty bits to the node's own dirty flags, with
        /// the combination done in byte range.
        /// </summary>
        protected override DirtyFlags DefaultDirtyFlags { get { return (DirtyFlags)((byte)NodeDirtyFlags | (byte)(DirtyFlags.HintDirty | DirtyFlags.AttributesDirty | DirtyFlags.KeepUpFlag)); } }

        public override void Save(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");

            base.Save(context);

            context.CurrentStream.PopBase();

            // The style is stored as one byte, so enum values must stay within the byte range.
            context.CurrentStream.SaveByte("Style", (byte)this.mStyle);
            context.CurrentStream.SaveVector3d("Axis", this.mAxis);

        }
        public override void Load(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");

                base.Load(context);

                context.CurrentStream.PopBase();

                byte style = 0;

                // The byte is cast back without any check, so an unknown stored value becomes a
                // style that has no named member.
                context.CurrentStream.LoadByte("Style", out style);

                this.mStyle = (BillboardingStyle)style;

                context.CurrentStream.LoadVector3d("Axis", out this.mAxis);
            }
        }

		public override void Accept(IAttributeVisitor visitor)
		{
		}
	}
}
