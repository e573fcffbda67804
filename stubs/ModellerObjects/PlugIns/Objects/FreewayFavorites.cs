// Stand-in for the modeller's object model: FreewayFavorites. An object put in or taken out of a folder is
// told to the browser (the object events, the folder as parent).
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFavorites : IFreewayBrowserObject
    {
        private readonly System.Collections.Generic.List<FreewayFavorites> mFolders = new System.Collections.Generic.List<FreewayFavorites>();

        public FreewayFavorites()
        {
        }

        /// <summary>A folder of the document's favourites.</summary>
        public FreewayFavorites(FreewayDocument document)
        {
            mDocument = document;
        }

        private readonly FreewayDocument mDocument;

        /// <summary>The document the folder belongs to (made without one: that of the folder it sits in), or null.</summary>
        public FreewayDocument Document
        {
            get { return mDocument ?? (Parent == null ? null : Parent.Document); }
        }

        /// <summary>Adds this folder and the folders under it that hold the object (as a browser object).</summary>
        public void GetContainingFavourites(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject obj, ref System.Collections.Generic.List<FreewayFavorites> favorites)
        {
            if (mItems.Contains(obj as IFreewayBrowserObject) && !favorites.Contains(this))
                favorites.Add(this);
            foreach (IFreewayBrowserObject item in BrowseableObjects())
            {
                FreewayFavorites folder = item as FreewayFavorites;
                if (folder != null)
                    folder.GetContainingFavourites(obj, ref favorites);
            }
        }

        /// <summary>The folder it sits in; null for the root folder.</summary>
        public FreewayFavorites Parent { get; set; }

        /// <summary>Puts a folder in this one.</summary>
        public void Add(FreewayFavorites folder)
        {
            mFolders.Add(folder);
            folder.Parent = this;
            Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectAddEvent(Document, folder, this);
        }

        private readonly System.Collections.Generic.List<IFreewayBrowserObject> mItems = new System.Collections.Generic.List<IFreewayBrowserObject>();

        public string FreewayDisplayName { get; set; }

        public bool FreewayObjectVisible { get; set; }

        /// <summary>A folder's editable name is its display name.</summary>
        public string FreewayEditableName
        {
            get { return FreewayDisplayName; }
            set { FreewayDisplayName = value; }
        }

        public void ToggleVisibility()
        {
            FreewayObjectVisible = !FreewayObjectVisible;
        }

        /// <summary>Whether the folder holds the results of a search rather than objects put in it.</summary>
        public bool IsSearchFolder { get; set; }

        /// <summary>The objects in the folder, in order (folders put in through Add(FreewayFavorites) first).</summary>
        public System.Collections.Generic.List<IFreewayBrowserObject> BrowseableObjects()
        {
            System.Collections.Generic.List<IFreewayBrowserObject> objects = new System.Collections.Generic.List<IFreewayBrowserObject>(mFolders);
            objects.AddRange(mItems);
            return objects;
        }

        public PathedObject GetPathForBrowserNode(PathedObject browserOccurencePath)
        {
            return browserOccurencePath;
        }

        public BrowserNodeType BrowserNodeType()
        {
            return Components.FreewayInterfaces.BrowserNodeType.Folder;
        }

        public object BrowserParent()
        {
            return Parent;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }

        /// <summary>Whether the search folder is being emptied to be filled again.</summary>
        public bool IsRefreshFolder { get; set; }

        /// <summary>The search the folder was filled by; null for a folder filled by hand.</summary>
        public FreewayTagSearchCriteria TagSearchCriteria { get; set; }

        /// <summary>Adds the number of objects in this folder and the folders under it.</summary>
        public void RecursivelyCountItems(ref int count)
        {
            foreach (IFreewayBrowserObject obj in BrowseableObjects())
            {
                FreewayFavorites folder = obj as FreewayFavorites;
                if (folder != null)
                    folder.RecursivelyCountItems(ref count);
                else
                    count++;
            }
        }

        public System.Collections.Generic.Dictionary<string, string> Info()
        {
            return new System.Collections.Generic.Dictionary<string, string>();
        }

        /// <summary>Whether the object is in this folder or a folder under it.</summary>
        public bool IsInFavorites(IFreewayBrowserObject obj)
        {
            foreach (IFreewayBrowserObject item in BrowseableObjects())
            {
                FreewayFavorites folder = item as FreewayFavorites;
                if (item == obj || (folder != null && folder.IsInFavorites(obj)))
                    return true;
            }
            return false;
        }

        /// <summary>Puts an object at the end of the folder.</summary>
        public void Add(IFreewayBrowserObject obj)
        {
            mItems.Add(obj);
            FreewayFavorites folder = obj as FreewayFavorites;
            if (folder != null)
                folder.Parent = this;
            Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectAddEvent(Document, obj, this);
        }

        public bool Remove(IFreewayBrowserObject obj)
        {
            if (!mItems.Remove(obj))
                return obj is FreewayFavorites && Remove((FreewayFavorites)obj);
            Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectRemoveEvent(Document, obj, this);
            return true;
        }

        /// <summary>Puts an object before or after the relative one (at the end when that is not in the folder).</summary>
        public void AddOrdered(IFreewayBrowserObject obj, IFreewayBrowserObject relativeTo, BrowserUtil.DropPointPosition position)
        {
            int index = relativeTo == null ? -1 : mItems.IndexOf(relativeTo);
            if (index < 0)
            {
                Add(obj);
                return;
            }
            bool before = position == BrowserUtil.DropPointPosition.eBefore || position == BrowserUtil.DropPointPosition.Before;
            mItems.Insert(before ? index : index + 1, obj);
            FreewayFavorites folder = obj as FreewayFavorites;
            if (folder != null)
                folder.Parent = this;
            Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectAddEvent(Document, obj, this);
        }

        /// <summary>Takes an object out of its folder and puts it in this one by the relative object.</summary>
        public void MoveItem(IFreewayBrowserObject obj, FreewayFavorites sourceFolder, IFreewayBrowserObject relativeTo, BrowserUtil.DropPointPosition position)
        {
            if (sourceFolder != null)
                sourceFolder.Remove(obj);
            AddOrdered(obj, relativeTo, position);
        }

        /// <summary>The object after the given one in the folder; null when it is last or not here.</summary>
        public IFreewayBrowserObject FindNextObject(IFreewayBrowserObject obj)
        {
            int index = mItems.IndexOf(obj);
            return index >= 0 && index + 1 < mItems.Count ? mItems[index + 1] : null;
        }

        /// <summary>Takes the folder out; it keeps its Parent, so it can be put back.</summary>
        public bool Remove(FreewayFavorites folder)
        {
            if (!mFolders.Remove(folder))
                return false;
            Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectRemoveEvent(Document, folder, this);
            return true;
        }
    }
}
