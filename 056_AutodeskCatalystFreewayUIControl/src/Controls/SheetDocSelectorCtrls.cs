/*
 * Two linked thumbnail strips: DocSelector shows one item per open model document, and each
 * document item exposes a SheetSelector that shows that document's sheets just above it. Each
 * strip keeps its own dictionary from model object to menu item, and Compose turns that dictionary
 * into the visible Items. When one strip grows, the other shrinks in a few redrawn steps, so only
 * one of them is large at a time. DocSelector listens to file-translation and object-modified
 * events, while each SheetSelector subscribes to the static FreewayDocument.SheetEvent in its
 * constructor and stays subscribed until Clear is called.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework.Measure;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Components.OverlayControls.Dialogs;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.Display.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Events;
using Autodesk.Catalyst.UI.Common;
using Autodesk.Catalyst.UI.Common.HUDs.DocSelector;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;


namespace Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls
{
	/// <summary>
	/// Document strip whose thumbnails trade size with the sheet strip of the highlighted document
	/// item.
	/// </summary>
	public class DocSelector : SelectorDocMenu
	{
		/// <summary>
		/// Sheet strip currently shown; Hide and OnScroll hide it and reset this to null.
		/// </summary>
		private SheetSelector mActiveSheetSelector = null;
		/// <summary>
		/// Starts true to match the big thumbnail size passed to the base, so the first
		/// Enlarge(true) in Compose does nothing.
		/// </summary>
		private bool mIsEnlarged = true;
		/// <summary>
		/// mSmallSize and mBigSize are swapped between this strip and the highlighted item's sheet
		/// strip.
		/// </summary>
		private Size mSmallSize = new Size(53, 70);
		private Size mBigSize = new Size(100, 112);
		/// <summary>
		/// With these sizes the per-step increment is (100 - 53) / 3 = 15 in integer division.
		/// </summary>
		private int mNumEnlargeSteps = 3;


		public DocSelector(Application application): base(application, 4, new Size(100, 112))
		{
		}

		/// <summary>
		/// Rebuilds Items from mItemDictionary, first replacing every stored item with a fresh one
		/// and then adding documents the dictionary does not know yet.
		/// </summary>
		protected override void Compose()
		{
			Items.Clear();

			for (int i = 0; i < mItemDictionary.Count; ++i)
			{
				var key = mItemDictionary.Keys.ElementAt(i);

                var newItem = new DocSelectorItem(this, Items.Count, key as FreewayDocument);
                newItem.ItemHUD = new DocSelectorItemHud(this.Application, key as ModelDocument, newItem, newItem.SheetSelector);
                mItemDictionary[key] = newItem;
			}

			// When the counts differ, each ModelDocument in Application.Documents that is missing
			// is registered through UpdateItems(Add), which stores a null placeholder, and then
			// gets a real item that overwrites the placeholder.
			if (mItemDictionary.Count != Application.Documents.Count)
			{
				foreach (var doc in Application.Documents)
				{
                    var createdDoc = doc as ModelDocument;
					if (createdDoc != null && !mItemDictionary.ContainsKey(createdDoc))
					{
						UpdateItems(createdDoc, UpdateFlag.Add);

						var addedItem = new DocSelectorItem(this, Items.Count, createdDoc as FreewayDocument);
						addedItem.ItemHUD = new DocSelectorItemHud(this.Application, createdDoc, addedItem, addedItem.SheetSelector);
						mItemDictionary[createdDoc] = addedItem;
					}
				}
			}

			// Items are added in the dictionary's key order.
			foreach (var i in mItemDictionary.Keys)
			{
                SelectorMenuItem menuItem = null;
                mItemDictionary.TryGetValue(i, out menuItem);
                this.AddItem(menuItem);
			}

			CalculateCenter();

			// The visible window starts at the first item; for example, 6 items with 4 showable
			// give EndIdx 3, and 2 items give EndIdx 1.
			this.StartIdx = 0;
			if (ShowableItems < Items.Count)
			{
				this.EndIdx = ShowableItems - 1;
			}
			else
			{
				this.EndIdx = Items.Count - 1;
			}

			var menuBehavior = new SelectorMenuDock(this);
			Behavior = menuBehavior;

            SelectorMenuItem item = null;
            // The active document's item becomes the highlighted item; Enlarge only animates if
            // the strip was shrunk before this Compose.
            mItemDictionary.TryGetValue((Application.ActiveDocument as ModelDocument), out item);

            Enlarge(true, item as DocSelectorItem);
            this.UpdateScreenshots();
		}

		/// <summary>
		/// Both subscriptions here must be undone with the same handlers in UnAdvise; the
		/// object-modified one is skipped when the event manager has no FreewayObjectEvents under
		/// that key.
		/// </summary>
		protected override void Advise()
		{
			base.Advise();

			Application.EventManager.DocumentEvents.OnDocumentEventFileTranslation += DocumentEvents_OnDocumentEventFileTranslation;

			var freewayObjectEvents = Application.EventManager["Freeway-Events-BrowserObject"] as FreewayObjectEvents;
			if (freewayObjectEvents != null)
			{
				freewayObjectEvents.OnObjectModifiedEvent += objectEvents_OnObjectModifiedEvent;
			}

		}

		protected override void UnAdvise()
		{
			base.UnAdvise();

			Application.EventManager.DocumentEvents.OnDocumentEventFileTranslation -= DocumentEvents_OnDocumentEventFileTranslation;

			var freewayObjectEvents = Application.EventManager["Freeway-Events-BrowserObject"] as FreewayObjectEvents;
			if (freewayObjectEvents != null)
			{
				freewayObjectEvents.OnObjectModifiedEvent -= objectEvents_OnObjectModifiedEvent;
			}
		}

		/// <summary>
		/// This overrides the base's update and uses the base's flag set, which has Reset, not
		/// SheetSelector.UpdateFlag; measure mode is switched off before any flag is handled.
		/// </summary>
		protected override void UpdateItems(ModelDocument doc, UpdateFlag flag)
		{
			FreewaySimpleMeasureMode.DeActivateMeasureMode();

			if (flag == UpdateFlag.Add)
			{
				if (!mItemDictionary.ContainsKey(doc))
				{
					// Add only reserves a null entry; the real item is built in the next Compose.
					mItemDictionary.Add(doc, null);
				}
			}
			else if (flag == UpdateFlag.Remove)
			{
				if (mItemDictionary.Count > 0 && mItemDictionary.ContainsKey(doc))
				{
                    SelectorMenuItem selectorMenuItem = null;
                    mItemDictionary.TryGetValue(doc, out selectorMenuItem);
                    if (selectorMenuItem != null && selectorMenuItem is DocSelectorItem)
                    {
                        DocSelectorItem docSelectorItem = selectorMenuItem as DocSelectorItem;
                        // The sheet strip is hidden and cleared before the base removes the
                        // document, which also unsubscribes it from SheetEvent.
                        if (docSelectorItem.SheetSelector != null)
                        {
                            docSelectorItem.SheetSelector.Hide();
                            docSelectorItem.SheetSelector.Clear();
                        }
                    }

					base.UpdateItems(doc, flag);
				}
			}
			else if (flag == UpdateFlag.Reset)
			{
				// Reset builds a complete item right away if the document is missing, unlike Add.
				if (!mItemDictionary.ContainsKey(doc))
				{
                    var newItem = new DocSelectorItem(this, Items.Count, doc as FreewayDocument);
                    newItem.ItemHUD = new DocSelectorItemHud(this.Application, doc, newItem, newItem.SheetSelector);
					mItemDictionary.Add(doc, newItem);
				}

				base.UpdateItems(doc, flag);
			}
			else
			{
				// Any other flag, such as Update from an object-modified event, lets the base
				// update first and then refreshes the item's name label.
				base.UpdateItems(doc, flag);

				if (mItemDictionary.ContainsKey(doc))
				{
					SelectorMenuItem selectorMenuItem = null;
					mItemDictionary.TryGetValue(doc, out selectorMenuItem);
					
					if (selectorMenuItem != null && selectorMenuItem.ItemHUD is SelectorItemHud)
					{
						(selectorMenuItem.ItemHUD as SelectorItemHud).UpdateName();
					}
				}
			}
		}

		/// <summary>
		/// Acts only when the requested state differs from the current one; the flag flips even
		/// when EnlargeInSteps returns early.
		/// </summary>
		public void Enlarge(bool bEnlarge, DocSelectorItem highlightItem)
		{
			if (!bEnlarge && mIsEnlarged)
			{
				EnlargeInSteps(bEnlarge, highlightItem);
				mIsEnlarged = false;
			}
			else if (bEnlarge && !mIsEnlarged)
			{
				EnlargeInSteps(bEnlarge, highlightItem);
				mIsEnlarged = true;
			}
		}

		private void EnlargeInSteps(bool bEnlarge, DocSelectorItem highlightItem)
		{
			// Without a highlighted item or sheet selector there is nothing to trade sizes with, so
			// no size changes and mIsEnlarged is still toggled by the caller.
			if (highlightItem == null || highlightItem.SheetSelector == null)
			{
				return;
			}

			// Height also changes by this width-based increment: growing goes 53x70, 68x85,
			// 83x100, then 100x112, while the sheet strip goes 100x112, 85x97, 70x82, then 53x70.
			int incrementX = (mBigSize.Width - mSmallSize.Width)/mNumEnlargeSteps;

			if (bEnlarge)
			{
				// Sheet items are shrunk first so they are already small while their strip
				// narrows.
				for (int i = 0; i < highlightItem.SheetSelector.Items.Count; ++i)
				{
					var item = highlightItem.SheetSelector.Items.GetItem(i) as SheetSelectorItem;
					item.Enlarge(false);
				}

				// Steps run from 1 to mNumEnlargeSteps - 1, and the exact final sizes are set
				// after the loop so rounding in the increment leaves no gap.
				for (int step = 1; step < mNumEnlargeSteps; step++)
				{
					this.ThumbnailSize = new Size(mSmallSize.Width + step * incrementX, mSmallSize.Height + step * incrementX);
					this.CalculateCenter();

					highlightItem.SheetSelector.ThumbnailSize = new Size(mBigSize.Width - step * incrementX, mBigSize.Height - step * incrementX);
					highlightItem.SheetSelector.Resize();

					// Drawing after each step makes the intermediate sizes visible as an
					// animation.
					Window.Draw();
				}

				this.ThumbnailSize = mBigSize;
				this.CalculateCenter();

				highlightItem.SheetSelector.ThumbnailSize = mSmallSize;
				highlightItem.SheetSelector.Resize();

				for (int i = 0; i < Items.Count; ++i)
				{
					var item = Items.GetItem(i) as DocSelectorItem;
					// Every document item is told whether it is the highlighted one.
					item.Enlarge(bEnlarge, item == highlightItem);
				}

				Window.Draw();
			}
			else if (!bEnlarge)
			{
				// Shrinking mirrors the growing order: document items change first, and the sheet
				// items are enlarged only after their strip reaches full size.
				for (int i = 0; i < Items.Count; ++i)
				{
					var item = Items.GetItem(i) as DocSelectorItem;
					item.Enlarge(bEnlarge, item == highlightItem);
				}

				for (int step = 1; step < mNumEnlargeSteps; step++)
				{
					this.ThumbnailSize = new Size(mBigSize.Width - step * incrementX, mBigSize.Height - step * incrementX);
					this.CalculateCenter();

					highlightItem.SheetSelector.ThumbnailSize = new Size(mSmallSize.Width + step * incrementX, mSmallSize.Height + step * incrementX);
					highlightItem.SheetSelector.Resize();

					Window.Draw();
				}

				this.ThumbnailSize = mSmallSize;
				this.CalculateCenter();

				highlightItem.SheetSelector.ThumbnailSize = mBigSize;
				highlightItem.SheetSelector.Resize();

				for (int i = 0; i < highlightItem.SheetSelector.Items.Count; ++i)
				{
					var item = highlightItem.SheetSelector.Items.GetItem(i) as SheetSelectorItem;
					item.Enlarge(true);
				}

				Window.Draw();
			}
		}

		/// <summary>
		/// Also hides the open sheet strip and, unless the strip is pinned, drops its document and
		/// window references.
		/// </summary>
		public override void Hide()
		{
			base.Hide();

			if (ActiveSheetSelector != null)
			{
				ActiveSheetSelector.Hide();
				ActiveSheetSelector = null;
			}

			if (!IsPinned)
			{
				this.mDocument = null;
				this.mWindow = null;
			}
		}

		public override void Resize()
		{
			base.Resize();

			if (ActiveSheetSelector != null)
			{
				ActiveSheetSelector.Resize();
			}
		}

		public SheetSelector ActiveSheetSelector
		{
			get { return mActiveSheetSelector; }
			set { mActiveSheetSelector = value; }
		}

		/// <summary>
		/// The sheet strip is placed above a document item, so it is hidden before scrolling moves
		/// that item.
		/// </summary>
		protected override void OnScroll(StripScrollEventContext context)
		{
			if (ActiveSheetSelector != null)
			{
				ActiveSheetSelector.Hide();
				ActiveSheetSelector = null;
			}

			base.OnScroll(context);
		}

		#region Event handlers

		/// <summary>
		/// Only finished Open or Replace translations refresh the thumbnails; Before timings and
		/// other operations are ignored.
		/// </summary>
		private void DocumentEvents_OnDocumentEventFileTranslation(DocumentTranslationContext context)
		{
			if (context != null && context.Timing == EventContextTiming.After)
			{
				//check whether the operation is open or replace
				if (context.Options.Operation == TranslatorOperation.Replace ||
					context.Options.Operation == TranslatorOperation.Open)
				{
					//update the sheet selector
					this.UpdateScreenshots();
				}
			}
		}

		/// <summary>
		/// Modified objects update their document's item through the Update path, which refreshes
		/// the item's name.
		/// </summary>
		private void objectEvents_OnObjectModifiedEvent(FreewayObjectEventContext context)
		{
			if (context != null && context.Document != null)
			{
				this.UpdateItems(context.Document as ModelDocument, UpdateFlag.Update);
			}
		}

		#endregion
	}

	/// <summary>
	/// Sheet strip for one document item, centred horizontally above that item.
	/// </summary>
	public class SheetSelector : StripControl
	{
		#region Enum Flags

		/// <summary>
		/// Only Add, Remove and Switch change anything in UpdateItems; Update is accepted and
		/// ignored.
		/// </summary>
		public enum UpdateFlag
		{
			Add,
			Remove,
			Switch,
			Update,
		}

		#endregion

		private DocSelectorItem mDocItem;
		private Size mSmallSize = new Size(53, 70);
		private Size mBigSize = new Size(100, 112);
        /// <summary>
        /// Maps each sheet to its item; Compose adds the items in this dictionary's key order.
        /// </summary>
        private Dictionary<ModelSheet, SheetSelectorItem> mItemDictionary = new Dictionary<ModelSheet, SheetSelectorItem>();

		/// <summary>
		/// Starts at the small size; one item is built for each sheet of the document, then the
		/// static sheet event is subscribed so the strip tracks later sheet changes.
		/// </summary>
		public SheetSelector(Application application, DocSelectorItem docItem) : base(application, 4, new Size(53, 70))
		{
			// docItem is necessary for our layout
			mDocItem = docItem;

			foreach (var doc in mDocItem.Document.Sheets)
			{
				var sheetItem = new SheetSelectorItem(this, Items.Count, doc as ModelSheet);
				sheetItem.ItemHUD = new SheetSelectorItemHud(this.Application, doc as ModelSheet, sheetItem);
				mItemDictionary.Add(doc as ModelSheet, sheetItem);
			}

			this.Advise();
		}

		/// <summary>
		/// After Clear this instance no longer reacts to sheet events from any document.
		/// </summary>
		public void Clear()
		{
			this.UnAdvise();
			this.Cleanup();

			mDocItem = null;
		}

		protected override void Advise()
		{
			FreewayDocument.SheetEvent += FreewayDocument_SheetEvent;
		}

		protected override void UnAdvise()
		{
			FreewayDocument.SheetEvent -= FreewayDocument_SheetEvent;
		}

		/// <summary>
		/// Asks each sheet item's HUD to refresh its screenshot.
		/// </summary>
		public void UpdateScreenshots()
		{
            SheetSelectorItem selectorItem = null;

			foreach (var sheet in mItemDictionary.Keys)
			{
                mItemDictionary.TryGetValue(sheet, out selectorItem);
				(selectorItem.ItemHUD as SheetSelectorItemHud).UpdateScreenshot();
			}
		}

		#region Properties

		public DocSelectorItem DocItem
		{
			get { return mDocItem; }
		}


		#endregion

		/// <summary>
		/// Every rebuild resets the strip to the small size and shrinks each item, then centres and
		/// lets the base lay out before refreshing screenshots.
		/// </summary>
		protected override void Compose()
		{
			Items.Clear();
			this.ThumbnailSize = mSmallSize;

            SheetSelectorItem selectorItem = null;

			foreach (var sheet in this.mItemDictionary.Keys)
			{
                this.mItemDictionary.TryGetValue(sheet, out selectorItem);

                this.AddItem(selectorItem);
                selectorItem.Enlarge(false);
			}

			CalculateCenter();

			base.Compose();

			UpdateScreenshots();
		}

		/// <summary>
		/// Only recentres and repositions over the document item; the base Resize is not called.
		/// </summary>
		public override void Resize()
		{
			CalculateCenter();
			RecalcPosition();
		}

		#region protected/private methods

		/// <summary>
		/// Centres the visible items over the document item; e.g. Left 200, Width 100, Top 500, 3
		/// items of 53x70 and a gap of 5 give x = 250 - 169 / 2 = 166 and y = 500 - 70 - 10 = 420.
		/// </summary>
		protected void CalculateCenter()
		{
			var numItems = ShowableItems > Items.Count ? Items.Count : ShowableItems; // items may be more than the showable items
			Point autoCenter = new Point(mDocItem.Bounds.Left + mDocItem.Bounds.Width / 2 - (numItems * ThumbnailSize.Width + (numItems - 1)* ThumbnailGap) / 2,
										 mDocItem.Bounds.Top - ThumbnailSize.Height - 10);

			this.Center = autoCenter;
		}

		/// <summary>
		/// Inverted on purpose: enlarging the sheet strip means shrinking the owning DocSelector,
		/// with this strip's document item as the highlighted one.
		/// </summary>
		public void Enlarge(bool bEnlarge)
		{
			var docSelector = mDocItem.HeadsUpDisplay as DocSelector;
			docSelector.Enlarge(!bEnlarge, mDocItem);
		}

		protected void UpdateItems(ModelSheet sheet, SheetSelector.UpdateFlag flag)
		{
			switch (flag)
			{
				// A new sheet gets its item and screenshot at once; a visible strip is hidden and
				// shown again to pick up the change.
				case SheetSelector.UpdateFlag.Add:
					if (!mItemDictionary.ContainsKey(sheet))
					{
						var sheetItem = new SheetSelectorItem(this, Items.Count, sheet);
						sheetItem.ItemHUD = new SheetSelectorItemHud(this.Application, sheet, sheetItem);
						mItemDictionary.Add(sheet, sheetItem);

						(sheetItem.ItemHUD as SheetSelectorItemHud).UpdateScreenshot();

						if (this.IsShowing())
						{
							this.Hide();
							this.Show();
						}
					}
					break;
				// A visible strip is re-shown even when the sheet was not in the dictionary.
				case SheetSelector.UpdateFlag.Remove:
					{
						if (mItemDictionary.Count > 0 && mItemDictionary.ContainsKey(sheet))
						{
							mItemDictionary.Remove(sheet);
						}

						if (this.IsShowing())
						{
							this.Hide();
							this.Show();
						}

					}
					break;
				// Switch only refreshes the screenshots of that sheet's item.
				case SheetSelector.UpdateFlag.Switch:
					{
						if (mItemDictionary.ContainsKey(sheet))
						{
                            SheetSelectorItem sheetItem = null;
                            mItemDictionary.TryGetValue(sheet, out sheetItem);
							sheetItem.UpdateScreenshots();
						}
					}
					break;
				case SheetSelector.UpdateFlag.Update:
					break;
			}

		}

		#endregion

		/// <summary>
		/// SheetEvent is static and fires for every document, so events for other documents are
		/// ignored here; other operation types are ignored too.
		/// </summary>
		private void FreewayDocument_SheetEvent(FreewayDocument freewayDoc, ModelSheet modelSheet, SheetOperationType operationType)
		{
			// check matching document
			if (freewayDoc == this.DocItem.Document)
			{
				// then proceed to update item dictionary
				switch (operationType)
				{
					case SheetOperationType.New:
						this.UpdateItems(modelSheet, SheetSelector.UpdateFlag.Add);
						break;
					case SheetOperationType.Delete:
						this.UpdateItems(modelSheet, SheetSelector.UpdateFlag.Remove);
						break;
					case SheetOperationType.Switch:
						this.UpdateItems(modelSheet, SheetSelector.UpdateFlag.Switch);
						break;
				}
			}
		}
	}
}
