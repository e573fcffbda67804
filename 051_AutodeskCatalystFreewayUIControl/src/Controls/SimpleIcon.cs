/*
 * Non-selectable overlay control that shows a single bitmap. The bitmap is set, write-only,
 * through IconImage into the base control's default-state image, and clicks are ignored.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
	public class SimpleIcon : Control
	{
		#region Member Variables

		public bool mbIsNumber;
		public bool mbIsClickable;

		protected Size mTextSize = Size.Empty;

		Margins		mPadding = new Margins(0, 0, 0, 0);

		#endregion

		public SimpleIcon(HeadsUpDisplay headsUpDisplay)
			: base(headsUpDisplay)
		{
		}

		#region Properties

		public override bool IsSelectable
		{
			get { return false; }
		}

		// Simple Icon Image
		public Bitmap IconImage
		{
			set
			{
				mImageForDefaultState = value;
			}
		}
		#endregion

		/// <summary>
		/// Left empty, so clicking the icon has no effect.
		/// </summary>
		public override void OnClick(PathedObject pathToObject)
		{
		}
	}
}
