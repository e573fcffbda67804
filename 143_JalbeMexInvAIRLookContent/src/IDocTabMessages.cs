using System;
using System.Linq;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// Callbacks from the tab bar UI into the application; every document is named by the same Tag
    /// object given in DocTabItemData, never by index, except the preview and telemetry calls
    /// below.
    /// </summary>
    public interface IDocTabMessages
    {
        /// <summary>
        /// UI invokes this method on the API to respond to an accessibility enabled/disabled notification from Windows.
        /// does not handle anything for add-ins
        /// </summary>
        /// <param name="bEnable"></param>
        void EnableDocTabLogic(bool bEnable);

        // Summary:
        //     UI invokes this method on the API to respond to a cascade command from the DocTabBar
        //     control menu.
        void OnCascadeClick();

        // Summary:
        //     UIinvokes this method on the API to respond to an arrange command from the DocTabBar
        //     control menu.
        void OnArrangeClick();

        /// <summary>
        /// UI invokes this method on the API to respond to a close command from the DocTabBar
        /// document's Close menu item.
        /// </summary>
        /// <param name="tag">The (unique) tag value for the document being closed.</param>
        void OnCloseClick(object tag);

        /// <summary>
        /// UI invokes this method on the API to respond to the selection by the user of a new
        /// document to be displayed via the DocTabBar control.
        /// </summary>
        /// <param name="tag">The (unique) tag value for the document being displayed.</param>
        void OnClick(object tag);

        /// <summary>
        /// OnActive
        /// </summary>
        /// <param name="tagToActive"></param>
        /// <param name="tagToDeactive"></param>
        void OnActive(object tagToActive, object tagToDeactive);

        /// <summary>
        /// UI invokes this method on the API to respond to a close command from the DocTabBar
        /// document's context menu.
        /// </summary>
        /// <param name="tag">The (unique) tag value for the document being closed.</param>
        void OnMenuClose(object tag);

        /// <summary>
        /// UI invokes this method on the API to respond to a restore command from the DocTabBar
        /// document's context menu.
        /// </summary>
        /// <param name="tag">The (unique) tag value for the document being restored.</param>
        void OnMenuRestore(object tag);

        /// <summary>
        /// UI invokes this method on the API to respond to a minimize command from the DocTabBar
        /// document's context menu.
        /// </summary>
        /// <param name="tag">The (unique) tag value for the document being minimized.</param>
        void OnMenuMinimize(object tag);

        /// <summary>
        /// UI invokes this method on the API to respond to a maximize command from the DocTabBar
        /// document's context menu.
        /// </summary>
        /// <param name="tag">The (unique) tag value for the document being maximized.</param>
        void OnMenuMaximize(object tag);

        /// <summary>
        /// UI invokes this method on the API to respond to a save command from the DocTabBar
        /// document's context menu.
        /// </summary>
        /// <param name="tag">The (unique) tag value for the document being targeted.</param>
        void OnMenuSave(object tag);

        /// <summary>
        /// UI invokes this method on the API to respond to a properties command from the DocTabBar
        /// document's context menu.
        /// </summary>
        /// <param name="tag">The (unique) tag value for the document being targeted.</param>
        void OnMenuProperty(object tag);

        /// <summary>
        /// UI invokes this method on the API to respond to a "drag and drop" command from the
        /// DocTabBar document's drag and drop operation.
        /// </summary>
        /// <param name="tagTarget">The target document during drag operation</param>
        /// <param name="tagInsertAfter">The document after which to insert.</param>
        void OnDragDropInsertAfter(object tagTarget, object tagInsertAfter);

        /// <summary>
        /// Returns the window state of the tagged document as an integer, kept integer like the
        /// other parameters of this interface.
        /// </summary>
        int OnGetDocMinMaxState(object tag);

        /// <summary>
        /// Bitmap and allocator come back as raw handles; on true the caller owns them and must
        /// pass both unchanged to OnReleaseThumbnailPreview, or the native bitmap leaks. cx and cy
        /// are the requested pixel size.
        /// </summary>
        bool OnGetDocThumbnailPreview(object tag, int cx, int cy, out IntPtr hBitmap, out IntPtr ResourceAllocator);
        /// <summary>
        /// Must receive exactly the pair returned by OnGetDocThumbnailPreview; call once per
        /// successful preview.
        /// </summary>
        void OnReleaseThumbnailPreview(IntPtr hBitmap, IntPtr ResourceAllocator);

        /// <summary>
        /// UI invokes this method on the API when the DocTabBar document count changes
        /// </summary>
        /// <param name="newCount"></param>
        void OnItemCountChange(int newCount);

        /// <summary>
        /// UI invokes this method on the API when tab preview displayed
        /// </summary>
        /// <param name="docIndex"></param>
        /// <param name="docNamLength"></param>
        void OnDocumentTabPreview(int docIndex, int docNamLength);

        /// <summary>
        /// UI invokes this method on the API to record CIP event for document tab click
        /// </summary>
        /// <param name="docOpenCount"></param>
        /// <param name="docNameLength"></param>
        /// <param name="docTabTooltipNameLength"></param>
        void RecordCIP_OnTabClick(int docOpenCount, int docNameLength, int docTabTooltipNameLength, int docWindowsState);
    }
}
