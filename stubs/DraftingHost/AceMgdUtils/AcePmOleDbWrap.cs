// Stand-in for the electrical drafting host's OLE DB wrapper: hands the work to System.Data.OleDb.
using System.Data;
using System.Data.OleDb;

namespace AceMgdUtils
{
    public class AcePmOleDbWrap
    {
        private OleDbConnection m_connection;

        public bool Connect(string connectionString)
        {
            m_connection = new OleDbConnection(connectionString);
            m_connection.Open();
            return IsConnected();
        }

        public bool IsConnected()
        {
            return m_connection != null && m_connection.State == ConnectionState.Open;
        }

        public bool GetRecords(string sql, ref DataTable table, bool schemaOnly)
        {
            if (!IsConnected())
                return false;
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, m_connection))
            {
                if (schemaOnly)
                    adapter.FillSchema(table, SchemaType.Source);
                else
                    adapter.Fill(table);
            }
            return true;
        }

        public void Close()
        {
            if (m_connection != null)
                m_connection.Close();
            m_connection = null;
        }
    }
}
