/*
 * Value type grouping a page row count, table name and query condition for paged reads.
 */
namespace Autodesk.Electrical.DataAccess
{
    public struct PageInfo
    {
        public int m_pageRowCount;
        public string m_table;
        public string m_condtion;

        public PageInfo(int pageRowCount, string tableName, string condition)
        {
            m_pageRowCount = pageRowCount;
            m_table = tableName;
            m_condtion = condition;
        }
    }

}
