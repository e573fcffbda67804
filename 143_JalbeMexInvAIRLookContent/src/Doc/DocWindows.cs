using System;
using System.Collections.Generic;
using System.Linq;
using JalbeMex.InvAIRLookResources;
using JalbeMex.InvAIRLookResources.Doc;

namespace JalbeMex.InvAIRLookContent.Doc
{
    /// <summary>
    /// Ordered list of open document windows; _activeIndex is a list position, -1 when no window is
    /// active.
    /// </summary>
    class DocWindows : IDocTabBar, IInvOpenWindowsSupplier
    {
        List<DocItem> _windows = new List<DocItem>();
        int _activeIndex = -1;

        public int DocCount
        {
            get { return _windows.Count; }
        }


        // Add a doc into the end of list
        public void AddDoc(DocTabItemData data)
        {
             _windows.Add(new DocItem(data));
        }

        // Remove a specified doc with tag
        public bool RemoveDoc(object tag)
        {
            // An unknown tag gives -1, which RemoveAt rejects and returns false.
            return RemoveAt(FindByTag(tag));
        }

        // Remove a doc at the specified index
        public bool RemoveAt(int index)
        {
            if (index >= 0 && index < _windows.Count)
            {
                // Removing shifts later items down, so _activeIndex is adjusted to follow them.
                _windows.RemoveAt(index);
                if (index < _activeIndex)
                    _activeIndex--;
                else if (index == _activeIndex)
                    _activeIndex = -1;
                return true;
            }
            return false;
        }

        // Update a doc tab with a tag
        public bool SetDoc(DocTabItemData data)
        {
            int index = FindByTag(data.Tag);
            if (index >= 0)
            {
                _windows[index].SetDoc(data);
                return true;
            }
            return false;
        }

        // Set active window with a doc tag
        public bool ActivateDoc(object tag) // set an active doc with tag
        {
            // Always returns true even when the tag is not found; _activeIndex then becomes -1 and
            // no window is active.
            _activeIndex = FindByTag(tag);
            return true;
        }

        // Locate a doc with name
        public int Find(string fileName) // if not found, return -1
        {
            // Searches from the end, so with duplicate names the last match wins; -1 when none.
            int index = _windows.Count - 1;
            for (; index >= 0; index--)
            {
                if (_windows[index].Name.Equals(fileName)) // same tag item exists already
                    break;
            }

            return index;
        }

        public int OpenWindowsCount
        {
            get { return _windows.Count; }
        }

        public IEnumerable<MDIWindowInfo> GetOpenWindows(int nExportCount)
        {
            //for now just count merely
            if (nExportCount == 0)
                nExportCount = _windows.Count;

            List<MDIWindowInfo> openWindows = new List<MDIWindowInfo>();

            int iExportedCount = 0;
            foreach (var doc in _windows)
            {
                if (iExportedCount == nExportCount)
                    break;

                MDIWindowInfo winInfo = DocItem2MDIWindowInfo(doc);
                // Active flag compares against the export position, which equals the list index
                // since export always starts at the first item.
                winInfo.IsActive = _activeIndex == iExportedCount;
                openWindows.Add(winInfo);
                ++iExportedCount;
            }

            return openWindows;
        }

        public IEnumerable<InvWindowItem> ExportDocWindowsToWindowItem(int nExportCount)
        {
            //for now just count merely
            if (nExportCount == 0)
                nExportCount = _windows.Count;

            List<InvWindowItem> windowsItems = new List<InvWindowItem>();

            int iExportedCount = 0;
            foreach (var doc in _windows)
            {
                if (iExportedCount == nExportCount)
                    break;

                MDIWindowInfo winInfo = DocItem2MDIWindowInfo(doc);
                winInfo.IsActive = _activeIndex == iExportedCount;

                windowsItems.Add(new InvWindowItem(winInfo));
                ++iExportedCount;
            }

            return windowsItems;
        }

        MDIWindowInfo DocItem2MDIWindowInfo(DocItem item)
        {
            MDIWindowInfo winInfo = new MDIWindowInfo();

            // A positive WindowIndex is appended, e.g. name "Part1" with index 2 shows "Part1:2".
            string displayName = item.Name; //Name is updated to display name now - item.DisplayName;
            //The window index at 1 is not a window index 
            //But it's for the index item in the same document with windows list.
            if (item.WindowIndex > 0)
                displayName += ":" + item.WindowIndex;
            winInfo.DisplayName = displayName;
            winInfo.FullPath = item.FullPath;
            // Only an IntPtr tag becomes the window id; any other tag gives IntPtr.Zero.
            if (item.Tag is System.IntPtr)
                winInfo.Id = (IntPtr)item.Tag;
            else
                winInfo.Id = IntPtr.Zero;
            winInfo.IsActive = false;

            return winInfo;
        }

        public IEnumerable<DocItem> Windows
        {
            get
            {
                return _windows;
            }
        }

        public int ActiveIndex { get { return _activeIndex; } }

        public int FindByTag(object tag)
        {
            int index = _windows.Count - 1;
            for (; index >= 0; index--)
            {
                // Calls Equals on each stored tag, so a null stored tag would throw.
                if (_windows[index].Tag.Equals(tag)) // same tag item exists already
                    break;
            }

            return index;
        }
    }
}
