using System.Text;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace CustomTreeListLib
{
    /// <summary>
    /// Collects the text of every node, in tree order: one line per node, its cells' display texts
    /// in column order separated by tabs, indented by one tab per level.
    /// </summary>
    internal class GetDataOperation : TreeListOperation
    {
        private readonly TreeList m_treeList;
        private readonly StringBuilder m_text = new StringBuilder();

        public GetDataOperation(TreeList treeList)
        {
            m_treeList = treeList;
        }

        public override void Execute(TreeListNode node)
        {
            m_text.Append('\t', node.Level);
            for (int i = 0; i < m_treeList.Columns.Count; i++)
            {
                if (i > 0)
                    m_text.Append('\t');
                m_text.Append(node.GetDisplayText(m_treeList.Columns[i]));
            }
            m_text.AppendLine();
        }

        public string GetNodesText()
        {
            return m_text.ToString();
        }
    }
}
