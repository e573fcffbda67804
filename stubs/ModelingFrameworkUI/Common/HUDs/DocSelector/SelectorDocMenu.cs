// Stand-in for the modelling framework's user interface layer: the strip of the open documents at the
// bottom of the active window. It keeps an entry for each open document (Add: the document with no
// item yet; the strip's owner makes the items in Compose) and follows documents being opened and closed.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Window = Autodesk.Catalyst.Components.Framework.Objects.Window;

namespace Autodesk.Catalyst.UI.Common.HUDs.DocSelector
{
    public class SelectorDocMenu : StripControl
    {
        public enum UpdateFlag
        {
            Add,
            Remove,
            Reset,
            Update,
        }

        protected Dictionary<ModelDocument, SelectorMenuItem> mItemDictionary = new Dictionary<ModelDocument, SelectorMenuItem>();
        /// <summary>The document and window the strip is shown over.</summary>
        protected Document mDocument;
        protected Window mWindow;

        public SelectorDocMenu(Application application, int showableItems, Size thumbnailSize)
            : base(application, showableItems, thumbnailSize)
        {
            foreach (Document document in application.Documents)
            {
                ModelDocument doc = document as ModelDocument;
                if (doc != null)
                    UpdateItems(doc, UpdateFlag.Add);
            }
            Advise();
        }

        /// <summary>A pinned strip stays open after a document is chosen.</summary>
        public bool IsPinned { get; set; }

        protected override void Advise()
        {
            Application.EventManager.DocumentEvents.OnDocumentEventOpened += DocumentEvents_OnDocumentEventOpened;
            Application.EventManager.DocumentEvents.OnDocumentEventClosed += DocumentEvents_OnDocumentEventClosed;
        }

        protected override void UnAdvise()
        {
            Application.EventManager.DocumentEvents.OnDocumentEventOpened -= DocumentEvents_OnDocumentEventOpened;
            Application.EventManager.DocumentEvents.OnDocumentEventClosed -= DocumentEvents_OnDocumentEventClosed;
        }

        /// <summary>Add keeps the document without an item; Remove drops its entry; Reset and Remove compose a shown
        /// strip again; Update refreshes the entry's thumbnail.</summary>
        protected virtual void UpdateItems(ModelDocument doc, UpdateFlag flag)
        {
            if (flag == UpdateFlag.Add)
            {
                if (!mItemDictionary.ContainsKey(doc))
                    mItemDictionary.Add(doc, null);
                return;
            }
            if (flag == UpdateFlag.Remove)
                mItemDictionary.Remove(doc);
            if (flag == UpdateFlag.Update)
            {
                SelectorMenuItem item;
                if (mItemDictionary.TryGetValue(doc, out item) && item != null)
                    item.UpdateScreenshots();
            }
            else if (IsShowing())
            {
                Hide();
                Show();
            }
        }

        /// <summary>Centres the shown thumbnails at the bottom of the window, 10 pixels above its edge.</summary>
        protected void CalculateCenter()
        {
            Window window = mWindow ?? Window;
            Size area = window != null ? window.Size : Size.Empty;
            int shown = System.Math.Min(Items.Count, ShowableItems);
            int width = shown * ThumbnailSize.Width + System.Math.Max(0, shown - 1) * ThumbnailGap;
            Center = new Point((area.Width - width) / 2, area.Height - ThumbnailSize.Height - 10);
        }

        public void UpdateScreenshots()
        {
            for (int i = 0; i < Items.Count; i++)
                Items.GetItem(i).UpdateScreenshots();
        }

        public override void Show()
        {
            if (IsShowing())
                return;
            if (mWindow == null)
            {
                mDocument = Application.ActiveDocument;
                // With no document left (the last one closed) there is no window to show over: it stays hidden.
                if (mDocument == null)
                    return;
                mWindow = mDocument.DefaultWindow;
            }
            Window = mWindow;
            base.Show();
        }

        public override void Resize()
        {
            CalculateCenter();
            base.Resize();
        }

        private void DocumentEvents_OnDocumentEventOpened(DocumentOpenEventContext context)
        {
            ModelDocument doc = context.Document as ModelDocument;
            if (doc != null)
                UpdateItems(doc, UpdateFlag.Add);
        }

        private void DocumentEvents_OnDocumentEventClosed(DocumentEventContext context)
        {
            ModelDocument doc = context.Document as ModelDocument;
            if (doc != null)
                UpdateItems(doc, UpdateFlag.Remove);
        }
    }
}
