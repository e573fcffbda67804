/*
 * Applies an OpacityAttribute built from Opacity, 0.5 by default, while the adorner is active.
 * OnEnd removes that same instance and clears it, so a second OnEnd does nothing.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Common;


namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
	public class OpacityAdorner : GraphicalAdorner
	{
		public OpacityAdorner(PathedObject adornedObject)
			: base(adornedObject)
		{ }

		protected override void OnBegin(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			// Opacity is read only here, so changing it later affects the next OnBegin, not the
			// attribute already added.
			mOpacityAttribute = new OpacityAttribute(Opacity);
			AddAttribute(mOpacityAttribute);
		}

		protected override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Adorners adorners)
		{
			if (null == mOpacityAttribute)
				return;

			RemoveAttribute(mOpacityAttribute);
			mOpacityAttribute = null;
		}

		#region Properties
		public float Opacity
		{
			get
			{ return mOpacity; }
			set
			{ mOpacity = value; }
		}
		#endregion

		#region Fields
		private OpacityAttribute mOpacityAttribute;
		private float mOpacity = .5f;
		#endregion
	}
}
