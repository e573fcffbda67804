// Stand-in for the electrical drafting host's OLE DB wrapper: opens the file that the connection
// string's Data Source names with SQLite (Microsoft.Data.Sqlite over the system's libsqlite3), in
// place of the Jet engine, and reads Jet's "select top N ..." as SQLite's "... limit N".
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace AceMgdUtils
{
    public class AcePmOleDbWrap
    {
        private SqliteConnection m_connection;

        public bool Connect(string connectionString)
        {
            DbConnectionStringBuilder oleDb = new DbConnectionStringBuilder { ConnectionString = connectionString };
            m_connection = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = (string)oleDb["Data Source"],
                Mode = SqliteOpenMode.ReadWrite
            }.ToString());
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
            using (SqliteCommand command = m_connection.CreateCommand())
            {
                command.CommandText = Regex.Replace(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", "select $2 limit $1",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
                string name = table.TableName;
                using (SqliteDataReader reader = command.ExecuteReader())
                    table.Load(reader);
                // Load names the table after the queried one; a fill keeps the caller's name.
                table.TableName = name;
            }
            if (schemaOnly)
                table.Clear();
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
