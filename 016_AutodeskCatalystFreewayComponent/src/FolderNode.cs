using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Node of a favourites folder (the favourites' top node and the folders under it); a folder
    /// made by a tag search is a search-tag folder.
    /// </summary>
    public class FolderNode : BrowserNode
    {
        public FolderNode(BrowserTree browser, string caption, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Folder(this));
            Gadgets.AddLast(new Caption(this, caption));
        }

        /// <summary>
        /// Whether the folder's favourites were filled by a tag search.
        /// </summary>
        public bool IsSearchTagFolder
        {
            get
            {
                FreewayFavorites favorites = ModelObject == null ? null : ModelObject.Object as FreewayFavorites;
                return favorites != null && favorites.TagSearchCriteria != null;
            }
        }

        /// <summary>
        /// A folder takes bodies, components and meshes dropped in it.
        /// </summary>
        public override bool CanDropNodeInside(ref BrowserNode n)
        {
            return n is BrowserBodyNode || n is BrowserComponentNode || n is BrowserMeshNode;
        }

        public override object Clone()
        {
            return new FolderNode(Browser, Name, ModelObject);
        }
    }
}
