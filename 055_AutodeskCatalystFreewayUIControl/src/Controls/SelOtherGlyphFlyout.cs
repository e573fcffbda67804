using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Properties;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Selections;
using GlyphNames = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.GlyphNames;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    /// <summary>
    /// The select-other glyph's fly-out: for the seed selection it lists what else may be picked there
    /// (the other objects the pick found under the cursor, the seed's neighbours, tangent chain,
    /// protrusion, depression and features, and the entries the running command adds); choosing an
    /// entry puts it in the selection in place of the seed.
    /// </summary>
    public class SelOtherGlyphFlyout : GlyphFlyoutMenu, ISelectOtherMenu
    {
        private const int Padding = 4;

        private SelOtherGlyph mSelOtherGlyph;
        private ModelSelection mModelSelection;
        private StripMenuItems mStripItems = new StripMenuItems();
        // The command-supplied entries, with the fly-out description they came from.
        private Dictionary<StripMenuItem, UserFlyoutStruct> mUserItems = new Dictionary<StripMenuItem, UserFlyoutStruct>();
        private List<UserFlyoutStruct> mUserFlyouts = new List<UserFlyoutStruct>();
        private SelectOtherMode mPushedMode;
        private bool mPermitCleanup = true;
        private bool mSelectionDone;

        public event StripMenuEventContextHandler OnSelectItem;

        public SelOtherGlyphFlyout(Application application, Point position, GlyphStruct glyphStruct, SelOtherGlyph parentGlyph)
            : base(application, position, glyphStruct, parentGlyph)
        {
            mSelOtherGlyph = parentGlyph;
        }

        #region ISelectOtherMenu
        public string UniqueIdentifier
        {
            get { return ParentGlyphID; }
        }

        StripMenuItems ISelectOtherMenu.Items
        {
            get { return mStripItems; }
        }

        /// <summary>
        /// Setting the seed lists its entries anew.
        /// </summary>
        public ModelSelection ModelSelection
        {
            get { return mModelSelection; }
            set
            {
                mModelSelection = value;
                CreateList();
            }
        }

        public Point Center
        {
            get { return new Point(Bounds.X + Bounds.Width / 2, Bounds.Y + Bounds.Height / 2); }
            set { GlyphFlyoutMenuPosition = new Point(value.X - Bounds.Width / 2, value.Y - Bounds.Height / 2); }
        }

        public bool PermitCleanup
        {
            set { mPermitCleanup = value; }
        }

        public bool DragAllowed
        {
            get { return false; }
        }

        public bool IsSelectionDone
        {
            get { return mSelectionDone; }
        }

        /// <summary>
        /// Lists the entries for the seed; nothing when a handler refuses the seed.
        /// </summary>
        public void CreateList()
        {
            mStripItems.Clear();
            mUserItems.Clear();
            mUserFlyouts.Clear();
            Items.Clear();
            mSelectionDone = false;

            if (mModelSelection != null && mModelSelection.PathedObject != null)
            {
                bool bSelectionPermitted = true;
                mSelOtherGlyph.FireQuerySelectOtherSelectionPermitted(mModelSelection, ref bSelectionPermitted);
                if (bSelectionPermitted)
                {
                    AddSeedEntries(mModelSelection.PathedObject);
                    AddUserEntries();
                }
            }

            // All labels share the widest text column.
            int textWidth = 0;
            foreach (StripMenuItem item in mStripItems)
            {
                textWidth = System.Math.Max(textWidth, (item as SelectOtherListMenuItem).GetTextSize().Width);
            }
            foreach (StripMenuItem item in mStripItems)
            {
                (item as SelectOtherListMenuItem).UpdateImage(FreewayResource.GlyphFOutMenuDefBkg, FreewayResource.GlyphFOutMenuHiliteBkg, Padding, textWidth);
                Items.Add(item);
            }
            PlaceItems();
        }

        public void HighlightItem(int index)
        {
            ActiveItem = mStripItems.GetItem(index);
            Invalidate();
        }

        /// <summary>
        /// A pick on an object that is neither the seed nor one of the entries.
        /// </summary>
        public bool IsAccessorySelection(PathedObject po)
        {
            if (po == null || po.Length == 0)
            {
                return false;
            }
            if (mModelSelection != null && mModelSelection.PathedObject != null && mModelSelection.PathedObject.Object == po.Object)
            {
                return false;
            }
            return FindEntry(po.Object) == null;
        }

        public bool ContainsCursor(Point point, int bufWidth, int bufHt)
        {
            Rectangle region = Bounds;
            region.Inflate(bufWidth, bufHt);
            return region.Contains(point);
        }

        public Rectangle GetRegion()
        {
            return Bounds;
        }

        /// <summary>
        /// Picks go through the mode of the first command-supplied entries while the menu is up.
        /// </summary>
        public void PushSelectionMode()
        {
            if (mPushedMode == null && mUserFlyouts.Count > 0 && mUserFlyouts[0].SelMode != null)
            {
                mPushedMode = mUserFlyouts[0].SelMode;
                mPushedMode.Menu = this;
                Application.EventManager.SelectionEvents.PushSelectionMode(mPushedMode);
            }
        }

        public void PopSelectionMode()
        {
            if (mPushedMode != null)
            {
                mPushedMode = null;
                Application.EventManager.SelectionEvents.PopSelectionMode();
            }
        }
        #endregion

        public bool ContainsValidItems()
        {
            return mStripItems.Count > 0;
        }

        /// <summary>
        /// Stacks the entries downwards from the menu's position.
        /// </summary>
        public override void PlaceItems()
        {
            int y = 0;
            int width = 0;
            foreach (StripMenuItem item in mStripItems)
            {
                Size size = (item as SelectOtherListMenuItem).ItemSize;
                item.Bounds = new Rectangle(0, y, size.Width, size.Height);
                y += size.Height;
                width = System.Math.Max(width, size.Width);
            }
            Bounds = new Rectangle(GlyphFlyoutMenuPosition, new Size(width, y));
        }

        public override void Show()
        {
            foreach (UserFlyoutStruct flyout in mUserFlyouts)
            {
                if (flyout.OnShowEventHandler != null)
                {
                    flyout.OnShowEventHandler(new StripMenuEventContext(Application, this, null));
                }
            }
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
            foreach (UserFlyoutStruct flyout in mUserFlyouts)
            {
                if (flyout.OnHideEventHandler != null)
                {
                    flyout.OnHideEventHandler(new StripMenuEventContext(Application, this, null));
                }
            }
        }

        /// <summary>
        /// The chosen entry takes the seed's place in the selection: a command's entry through its
        /// selection mode, a set entry with all its members.
        /// </summary>
        public void SelectItem(HeadsUpDisplayItem item)
        {
            SelectOtherMenuItem menuItem = item as SelectOtherMenuItem;
            if (menuItem == null)
            {
                return;
            }
            mSelectionDone = true;

            Document document = Application.ActiveDocument;
            if (document != null && mModelSelection != null)
            {
                document.SelectionSet.Remove(mModelSelection.PathedObject);
            }

            StripMenuEventContext context = new StripMenuEventContext(Application, this, menuItem);
            if (OnSelectItem != null)
            {
                OnSelectItem(context);
            }

            UserFlyoutStruct userFlyout;
            if (mUserItems.TryGetValue(menuItem, out userFlyout))
            {
                if (userFlyout.OnSelectEventHandler != null)
                {
                    userFlyout.OnSelectEventHandler(context);
                }
                if (userFlyout.SelMode != null)
                {
                    userFlyout.SelMode.SelectItem(this, menuItem.ItemIndex);
                    return;
                }
            }

            if (document != null)
            {
                if (menuItem is SelectOtherSetMenuItem)
                {
                    foreach (PathedObject po in (menuItem as SelectOtherSetMenuItem).PathedObjectList)
                    {
                        document.SelectionSet.Add(po);
                    }
                }
                else
                {
                    document.SelectionSet.Add(menuItem.PathedObject);
                }
            }
        }

        /// <summary>
        /// Forgets the seed and its entries, unless the owner blocks it.
        /// </summary>
        public void Cleanup()
        {
            if (mPermitCleanup)
            {
                PopSelectionMode();
                mModelSelection = null;
                CreateList();
            }
        }

        #region Entries
        private void AddSeedEntries(PathedObject seed)
        {
            // the other objects the pick found under the cursor
            if (mModelSelection.PickList != null)
            {
                foreach (PickItem pickItem in mModelSelection.PickList)
                {
                    PathedObject po = pickItem.PathedObjectFull;
                    if (po != null && po.Length > 0 && po.Object != seed.Object && FindEntry(po.Object) == null)
                    {
                        AddEntry(new SelectOtherListMenuItem(this, po, mStripItems.Count, GetLabel(po.Object)), null);
                    }
                }
            }

            // the edges of a face, the faces of an edge
            foreach (PathedObject po in SelectOtherUtils.GetTopolNeighbors(seed))
            {
                AddEntry(new SelectOtherListMenuItem(this, po, mStripItems.Count, GetLabel(po.Object)), null);
            }

            // the chain holds the seed itself, so it offers something only beyond it
            List<PathedObject> chain = SelectOtherUtils.GetTangentChainList(Application, seed);
            if (chain.Count > 1)
            {
                AddEntry(new SelectOtherSetMenuItem(this, seed, mStripItems.Count, chain, SelectOtherRes.IDS_Label_TangentChain), null);
            }

            List<PathedObject> protrusion = SelectOtherUtils.GetProtrusionDepressionList(Application, seed, GlyphNames.SelectOtherProtrusion);
            if (protrusion.Count > 0)
            {
                AddEntry(new SelectOtherSetMenuItem(this, seed, mStripItems.Count, protrusion, SelectOtherRes.IDS_Label_Protrusion), null);
            }
            List<PathedObject> depression = SelectOtherUtils.GetProtrusionDepressionList(Application, seed, GlyphNames.SelectOtherDepression);
            if (depression.Count > 0)
            {
                AddEntry(new SelectOtherSetMenuItem(this, seed, mStripItems.Count, depression, SelectOtherRes.IDS_Label_Depression), null);
            }

            // the features that made the face or edge
            FreewayComponent component = null;
            foreach (object o in seed)
            {
                if (o is FreewayComponent)
                {
                    component = o as FreewayComponent;
                }
            }
            List<FreewayFeature> features = null;
            if (component != null && seed.Object is FreewayFace)
            {
                features = SelectOtherUtils.GetFaceFeatures(Application, component, seed.Object as FreewayFace);
            }
            else if (component != null && seed.Object is Edge)
            {
                features = SelectOtherUtils.GetEdgeFeatures(Application, component, seed.Object as Edge);
            }
            if (features != null)
            {
                foreach (FreewayFeature feature in features)
                {
                    AddEntry(new SelectOtherListMenuItem(this, new PathedObject(feature), mStripItems.Count, GetLabel(feature)), null);
                }
            }
        }

        /// <summary>
        /// The entries the running command adds for the seed, each label with its object.
        /// </summary>
        private void AddUserEntries()
        {
            List<UserFlyoutStruct> userFlyouts = new List<UserFlyoutStruct>();
            mSelOtherGlyph.FireAddUserSelectOtherMenuItems(mModelSelection, userFlyouts);
            foreach (UserFlyoutStruct userFlyout in userFlyouts)
            {
                if (userFlyout.mStripMenuItems == null || userFlyout.mStripMenuPathedObjects == null)
                {
                    continue;
                }
                mUserFlyouts.Add(userFlyout);
                foreach (KeyValuePair<string, Bitmap> entry in userFlyout.mStripMenuItems)
                {
                    PathedObject po;
                    if (userFlyout.mStripMenuPathedObjects.TryGetValue(entry.Key, out po))
                    {
                        SelectOtherListMenuItem item = new SelectOtherListMenuItem(this, po, mStripItems.Count, entry.Key);
                        AddEntry(item, entry.Value);
                        mUserItems.Add(item, userFlyout);
                    }
                }
            }
        }

        private void AddEntry(SelectOtherListMenuItem item, Bitmap icon)
        {
            // UpdateImage draws the label beside the icon that ImageDefault holds.
            item.ImageDefault = icon ?? FreewayResource.IconEmpty16;
            mStripItems.Add(item);
        }

        private SelectOtherMenuItem FindEntry(object o)
        {
            foreach (StripMenuItem item in mStripItems)
            {
                SelectOtherMenuItem menuItem = item as SelectOtherMenuItem;
                if (menuItem.PathedObject != null && menuItem.PathedObject.Object == o)
                {
                    return menuItem;
                }
            }
            return null;
        }

        private static string GetLabel(object o)
        {
            if (o is IFreewayBrowserObject)
            {
                return (o as IFreewayBrowserObject).FreewayDisplayName;
            }
            if (o is Face)
            {
                return SelectOtherRes.IDS_Label_Face;
            }
            if (o is Edge)
            {
                return SelectOtherRes.IDS_Label_Edge;
            }
            return o.ToString();
        }
        #endregion
    }
}
