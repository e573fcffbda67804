/*
 * Draws one non-selectable entry of a combo box dropdown: a button with a white text label placed
 * inside its extents according to the chosen alignment. Whenever the text changes, its measured
 * size plus padding is cached in mTextSize, and drawing uses that cache to place the label.
 * Clicking the entry makes it the active control of the owning FwComboBoxWindow, if the display is
 * one.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using static Autodesk.Catalyst.Components.Display.Geometry.Text;
using Text = Autodesk.Catalyst.Components.Display.Geometry.Text;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Application;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
	// Button that will be used in the ComboBox dropdown
	public class ComboBoxItem : SimpleButton
	{
		#region Member Variables

		protected Text mText;
		private TextAlignment mAlignment;
		protected Size mTextSize = Size.Empty;
		/// <summary>
		/// Padding is added to the measured text size and also used as offsets when the label is
		/// positioned.
		/// </summary>
		protected Margins mPadding = new Margins(4, 8, 4, 4);

		#endregion

		public ComboBoxItem(HeadsUpDisplay headsUpDisplay)
			: base(headsUpDisplay)
		{
			// The text starts as a single space so the renderer can measure a real line height
			// before any text is set.
			mText = new Text(GlobalStorageProvider.Instance, " ");
			mText.FontSize = 15;
			mText.Bold = false;
			mText.Typeface = "Segoe UI";
			mText.Color = Color.White;
			mText.Alignment = TextAlignment.Left;
			mText.VerticalAlignment = VerticalTextAlignment.Top;

			// The window is cast to ModelWindow and used directly, so this control requires a
			// heads-up display whose window is a ModelWindow.
			ModelWindow modelWindow = HeadsUpDisplay.Window as ModelWindow;
			mTextSize = modelWindow.Renderer.ComputeSize(mText).Size;
			// The cached size is the padded box: the measured width gets Left plus Right and the
			// height gets Top plus Bottom.
			mTextSize.Height += mPadding.Bottom + mPadding.Top;
			mTextSize.Width += mPadding.Left + mPadding.Right;
		}

		#region Properties

		public virtual string Text
		{
			get { return mText.Message; }
			set
			{
				string stringValue = value;
				// force there to be at least a space for text metrics
				if (string.IsNullOrEmpty(stringValue))
					stringValue = " ";

				mText.Message = stringValue;

				ModelWindow modelWindow = HeadsUpDisplay.Window as ModelWindow;
				// Remeasuring on every set keeps TextSize and the draw-time placement in step with
				// the new message.
				mTextSize = modelWindow.Renderer.ComputeSize(mText).Size;
				mTextSize.Height += mPadding.Bottom + mPadding.Top;
				mTextSize.Width += mPadding.Left + mPadding.Right;
			}
		}

		public Size TextSize
		{
			get { return mTextSize; }
		}

		/// <summary>
		/// Chooses the placement branch in GetDrawDisplayList; any value other than Left or Center
		/// is drawn right-aligned.
		/// </summary>
		public TextAlignment Alignment
		{
			get { return mAlignment; }
			set
			{
				mAlignment = value;
			}
		}

		public override Rectangle Extents
		{
			set
			{
				base.Extents = value;
			}
			get
			{
				return base.Extents;
			}
		}

		#endregion

		public override bool IsSelectable
		{
			get { return false; }
		}

		public override void OnClick(PathedObject pathToObject)
		{
			// Selection is left to the combo box window; in any other kind of display a click does
			// nothing.
			FwComboBoxWindow comboBoxWindow = HeadsUpDisplay as FwComboBoxWindow;
			if (comboBoxWindow != null)
				comboBoxWindow.ActiveControl = this;
		}

		#region Draw Methods

		public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext drawContext)
		{
			DisplayList displayList = null;

			if (drawContext != null)
			{
				// The item is pushed as the hit-test target before the base button and label are
				// drawn, and popped at the end, so both hit-test as this item.
				drawContext.PushHitTestItem(this);
				displayList = base.GetDrawDisplayList(drawContext);
				if (displayList == null)
					displayList = new DisplayList(drawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);

				if (mText != null)
				{
					Point textPosition;

					// Example for Left: extents X=10, Y=100, Height=30 and a cached height of 28
					// give X = 10 + Left padding and Y = 100 + 15 - 14 + Top padding.
					if (Alignment == TextAlignment.Left)
					{
						// Set the position of the text based on the extents of the control.
						textPosition = new Point(Extents.X + mPadding.Left, Extents.Y + Extents.Height / 2 - mTextSize.Height / 2 + mPadding.Top);
					}
					else if (Alignment == TextAlignment.Center)
					{
						// Set the position of the text based on the extents of the control.
						textPosition = new Point(Extents.X + Extents.Width / 2 - mTextSize.Width / 2,
							Extents.Y + Extents.Height / 2 - mTextSize.Height / 2 + mPadding.Top);
					}
					else    // HorizontalTextAlignment.Far
					{
						// Set the position of the text based on the extents of the control.
						textPosition = new Point(Extents.Right - mTextSize.Width - mPadding.Right,
							Extents.Y + Extents.Height / 2 - mTextSize.Height / 2 + mPadding.Top);
					}

					mText.Position = new Point3d(textPosition.X, textPosition.Y, 0.0);
					// The color is reset to white on every draw.
					mText.Color = Color.White;

					DisplayListItem textItem = this.DrawTextItem(drawContext);
					if (textItem != null)
						displayList.Add(textItem);
				}

				drawContext.PopHitTestItem();
			}

			return displayList;
		}

		/// <summary>
		/// Wraps the label in a display list item and applies the attributes on top of the
		/// context's stack, if there are any. Returns null when there is no context.
		/// </summary>
		protected virtual DisplayListItem DrawTextItem(ModelHeadsUpDisplayDrawContext drawContext)
		{
			DisplayListItem displayListItem = null;
			if (drawContext != null)
			{
				displayListItem = new DisplayListItem(mText);
				Attributes attributes = drawContext.PeekAttribute;
				if (attributes != null)
					displayListItem.Attributes = attributes;
			}

			return displayListItem;
		}

		#endregion
	}
}
