/*
 * Draws and switches the images of one document's item in a document selector, and links that item
 * to an optional sheet selector. A mouse click hides the selector's active sheet selector, makes
 * this item's sheet selector active, enlarges the item and shows it. Enlarge switches between
 * shared small images and large images cached in Compose, and uses the highlight image when the
 * contained document is the application's active document. UpdateName draws the screenshot and
 * label into a fresh background, replaces the items' highlight images, drops the cached highlight
 * and enlarges again if the item is already large.
 */
using System;
using System.Drawing;
using System.Linq;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

using Autodesk.Catalyst.UI.Common.HUDs.DocSelector;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls
{
	internal class DocSelectorItemHud : SelectorItemHud
	{
		SheetSelector	mSheetSelector;

		/// <summary>
		/// Large images are restored whenever the item is enlarged. mBigHighlight may be its own
		/// bitmap or may point at the same bitmap as mBigDefault.
		/// </summary>
		Bitmap			mBigRegions;
		Bitmap			mBigDefault;
		Bitmap			mBigHighlight;

		public DocSelectorItemHud( Application application, ModelDocument doc, SelectorMenuItem item, SheetSelector sheetSelector )
			: base(application, doc, item)
		{
			if ( sheetSelector != null )
			{
				mSheetSelector = sheetSelector;
			}
		}

		protected override void Compose()
		{
			((HeadsUpDisplayItems)this.Items).Clear();
			base.Compose();

			mBigRegions	  = this.ImageForRegions;
			mBigDefault	  = this.ImageForDefaultState;
			// A null highlight makes the next enlargement of the active document build it again.
			mBigHighlight = null;
		}

		protected override void OnItemSelection( object sender, EventArgs e )
		{
			HUDItemArgs args = e as HUDItemArgs;

			if ( args.EventContext == HUDItemArgs.Context.HandleMouseClick )
			{
				DocSelector selector = this.BaseSelectorItem.HeadsUpDisplay as DocSelector;

				if ( mSheetSelector != null )
				{
					// The old sheet selector is hidden before the new one is shown. Clicking the
					// item that is already active only enlarges it again.
					if ( mSheetSelector != selector.ActiveSheetSelector )
					{
						if ( selector.ActiveSheetSelector != null )
						{
							selector.ActiveSheetSelector.Hide();
						}

						selector.ActiveSheetSelector = mSheetSelector;
						selector.Enlarge( true, this.BaseSelectorItem as DocSelectorItem );

						mSheetSelector.Show();
					}
					else if ( mSheetSelector == selector.ActiveSheetSelector )
					{
						selector.Enlarge( true, this.BaseSelectorItem as DocSelectorItem );
					}
				}
			}

			base.OnItemSelection( sender, e );
		}

		public override void Show()
		{
			// Only an item that is not yet showing is enlarged first, so its first display uses
			// the large images.
			if ( this.IsShowing() == false )
			{
				this.Enlarge(true,false);
			}

			base.Show();
			this.UpdateName();
		}

		internal void Enlarge( bool bEnlarge, bool bHighlight )
		{
			bool bActive = false;

			if ( this.ContainedDoc == this.Application.ActiveDocument )
			{
				bActive = true;
			}

			if ( bEnlarge == false )
			{
				// Keeps the current regions image so that it can be restored when the item is
				// enlarged later.
				this.mBigRegions = this.ImageForRegions;

				if ( bActive )
				{
					GraphicalMenuIdItem item = this.GetHUDBaseItem();
					if ( item != null && item.ImageForHighlight != null )
					{
						// The highlight is disposed only when it is a separate bitmap, because
						// disposing it while it shares mBigDefault would destroy the default
						// image.
						if ( this.mBigHighlight != null && this.mBigHighlight != this.mBigDefault )
						{
							this.mBigHighlight.Dispose();
							this.mBigHighlight = null;
						}
						this.mBigHighlight = new Bitmap(item.ImageForHighlight);
					}
				}

				if ( bHighlight || bActive )
				{
					this.SetImages( Plugin.Statics.SheetSmallRegions, Plugin.Statics.DocSmallHighlight );
				}
				else
				{
					this.SetImages( Plugin.Statics.SheetSmallRegions, Plugin.Statics.DocSmallDefault );
				}
			}
			else
			{
				if ( bActive )
				{
					// Example: with no cached highlight, mBigDefault is used unless the base item
					// has a highlight image, which is then copied.
					if ( this.mBigHighlight == null )
					{
						this.mBigHighlight = this.mBigDefault;

						GraphicalMenuIdItem item = this.GetHUDBaseItem();
						if ( item != null && item.ImageForHighlight != null )
						{
							this.mBigHighlight = new Bitmap(item.ImageForHighlight);
						}
					}

					this.SetImages( this.mBigRegions, this.mBigHighlight );
				}
				else
				{
					this.SetImages( this.mBigRegions, this.mBigDefault );
				}
			}

			this.Invalidate();
		}

		public override HeadsUpDisplayItem GetHitItem( Point point )
		{
			HeadsUpDisplayItem item = null;

			// Hit testing is passed to the base class only when the regions image matches the
			// bounds exactly. Any other size returns null.
			if ( this.ImageForRegions.Size.Width == this.Bounds.Width )
			{
				if ( this.ImageForRegions.Height == this.Bounds.Height )
				{
					item = base.GetHitItem(point);
				}
			}

			return item;
		}

		public override void UpdateScreenshot()
		{
			base.CreateScreenshot();

			Bitmap bkgrndImage		= this.mBigDefault;

			Graphics graphicsWrapper	= Graphics.FromImage(bkgrndImage);
			// The screenshot is drawn at offset (3,22) straight into the cached large default
			// image. UpdateName uses the same offset.
			graphicsWrapper.DrawImage( this.mScreenshot, new Rectangle(new Point(3, 22), this.mScreenshot.Size));

			for (int i = 0; i < this.Items.Count; i++)
			{
				if ( this.Items.ElementAt(i).ImageForHighlight == null )
				{
					continue;
				}

				Graphics itemGraphicsWrapper	= Graphics.FromImage( this.Items.ElementAt(i).ImageForHighlight );
				itemGraphicsWrapper.DrawImage( this.mScreenshot, new Rectangle(new Point(3, 22), this.mScreenshot.Size));
			}
		}

		public override void UpdateName()
		{
			// A hidden item keeps its old name, so the redraw happens on the next Show, which
			// calls this method.
			if ( this.mItemName != this.ContainedDoc.DisplayName && this.IsShowing() )
			{
				this.mItemName = this.ContainedDoc.DisplayName;

				string labelString		= base.GetDisplayString();

				Bitmap bkgrndImage		= base.GetBkgrndImage();
				Graphics graphicsWrapper	= Graphics.FromImage( bkgrndImage );

				graphicsWrapper.DrawImage( this.mScreenshot, new Rectangle(new Point(3, 22), this.mScreenshot.Size));
				graphicsWrapper.DrawString( labelString, this.mFont, this.mBrush, new Point(38 ,98));
				

				for ( int i = 0; i < this.Items.Count; i++ )
				{
					Bitmap overlayActive = this.GetItemHlBkgrndImage(this.Items.ElementAt(i).UniqueIdentifier);
					Graphics overlayGraphicsWrapper;

					if ( overlayActive != null )
					{
						overlayGraphicsWrapper =
							overlayGraphicsWrapper = Graphics.FromImage( overlayActive );

						// Each overlay is repainted with the same screenshot and label positions
						// as the background, (3,22) and (38,98).
						overlayGraphicsWrapper.DrawImage( overlayActive, new Rectangle(new Point(0, 0), overlayActive.Size));

						overlayGraphicsWrapper.DrawImage( this.mScreenshot, new Rectangle(new Point(3, 22), this.mScreenshot.Size));
						overlayGraphicsWrapper.DrawString( labelString, this.mFont, this.mBrush, new Point(38 ,98));

						if ( this.Items.ElementAt(i).ImageForHighlight != null )
						{
							// The previous highlight bitmap is disposed before it is replaced by
							// the freshly drawn overlay.
							this.Items.ElementAt(i).ImageForHighlight.Dispose();
						}
					
						this.Items.ElementAt(i).ImageForHighlight = overlayActive;
					}
				}
				
				this.mBigDefault = bkgrndImage;

				// The sizes match only while the item is displayed with its large default image.
				// In that case Enlarge applies the new images below.
				bool resize = this.ImageForDefaultState.Size == this.mBigDefault.Size;

				if ( this.mBigHighlight != null )
				{
					// The cached highlight is discarded because it still shows the old name, so
					// Enlarge rebuilds it from the base item.
					this.mBigHighlight.Dispose();
				}
				this.mBigHighlight = null;

				if ( resize )
				{
					this.Enlarge(true,false);
				}
			}
		}
	}
}
