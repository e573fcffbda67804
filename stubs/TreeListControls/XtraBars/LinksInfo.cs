// Stand-in for the tree-list/editor control suite: the items placed on a toolbar or menu.
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    public class LinksInfo : List<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { base.AddRange(links); }
    }
}
