/*
 * Clips to a System.Drawing rectangle. When attributes accumulate onto a target, the default
 * resolve runs first. If this attribute then sits in the target's set and a clipping rectangle was
 * already there, this attribute is swapped for a new one holding the overlap of the two
 * rectangles. Save and Load write the base state under "ClippingAttribute" and then the rectangle,
 * in that order.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
	public class ClippingRectangleAttribute : ClippingAttribute
	{
		//
		// Fields
		//
		private Rectangle mRectangle;

		//
		// Construction
		//
		public ClippingRectangleAttribute(Rectangle rectangle)
		{
			mRectangle = rectangle;
		}
		public ClippingRectangleAttribute(IRegisteredTypeActivationContext context)
			: base(context)
		{
		}

		//
		// Properties
		//
		public override AttributeTypes AttributeType
		{
			get { return AttributeTypes.ClippingRectangle; }
		}
		public Rectangle Rectangle
		{
			get { return mRectangle; }
            set { mRectangle = value; }
		}

		//
		// Methods
		//
		public override void Accumulate(AttributeResolveContext resolveContext)
		{
			Attributes attributes = resolveContext.TargetAttributes;

			// This is read before Resolve runs, so it holds whichever clipping rectangle the
			// target had before this attribute was merged in.
			ClippingRectangleAttribute attribute = attributes.ClippingRectangleAttribute;

			// Perform the default behavior.
			Resolve(resolveContext);

			// Recreate the attribute (Attribute must be unreferenced once attached).
			if (attributes.Contains(this) && null != attribute)
			{
				// Rectangle is a struct, so this copy is changed rather than the field; for
				// example, (0,0,100,100) intersected with (50,50,100,100) gives (50,50,50,50), and
				// rectangles that do not overlap give Rectangle.Empty.
				Rectangle rectangle = this.mRectangle;

				rectangle.Intersect(attribute.Rectangle);

				ClippingRectangleAttribute attrib = new ClippingRectangleAttribute(rectangle);

				// The new attribute takes this one's place, so nested clips keep narrowing to the
				// common area.
				attributes.Remove(this);
				attributes.Add(attrib);
			}
		}

        public override void Save(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
            context.CurrentStream.PushBase("ClippingAttribute");

            base.Save(context);

            context.CurrentStream.PopBase();

            context.CurrentStream.SaveRectangle("Rectangle", this.mRectangle);
        }
        public override void Load(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
            // Only version 0 data is read; for any other version the rectangle keeps its current
            // value.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("ClippingAttribute");

                base.Load(context);

                context.CurrentStream.PopBase();

                context.CurrentStream.LoadRectangle("Rectangle", out this.mRectangle);
            }
        }

		public override void Accept(IAttributeVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
