/*
 * Reads records from a Jet OLE DB database file into a DataSet through an AcePmOleDbWrap wrapper.
 * Setting DBFileName builds the connection string, and Connect must succeed before any read;
 * GetData and InitData call it themselves. GetData fetches a table in RECNUM-ordered batches,
 * adding each batch as its own DataTable and counting batches in a page count that other threads
 * read under a shared lock. Close releases the wrapper and DataSet, so the next Connect recreates
 * both.
 */
using System;
using System.Windows.Forms;
using System.Data;

using AceMgdUtils;

namespace Autodesk.Electrical.DataAccess
{
    public class DataManager
    {
        private string m_connectionString;
        /// <summary>
        /// The database file path is appended directly after this prefix to form the connection
        /// string.
        /// </summary>
        readonly private string DbProvider = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

        private string m_fileName;
        private string m_sql;
        private int m_pageCount;
        /// <summary>
        /// Multiplier on PageInfo.m_pageRowCount that sets how many rows each GetData query
        /// requests.
        /// </summary>
        private int m_readPages = 1;
        /// <summary>
        /// Highest RECNUM already read; GetData only requests rows above it, so it is the resume
        /// point between batches.
        /// </summary>
        private int m_lastMaxRecnum;

        private DataSet m_data;
        private AcePmOleDbWrap m_dBAccess;
        /// <summary>
        /// Static, so it is shared by every DataManager; it guards m_pageCount between GetData and
        /// the PageCount getter.
        /// </summary>
        private static Object lockObject = new Object();

        private PageInfo m_pageInfo;

        public DataSet DBData
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public AcePmOleDbWrap dBAccessWrap
        {
            get { return m_dBAccess; }
            set { m_dBAccess = value; }
        }

        public PageInfo PageInformation
        {
            get { return m_pageInfo; }
            set { m_pageInfo = value; }
        }

        public int LastMaxRecnum
        {
            get { return m_lastMaxRecnum; }
            set { m_lastMaxRecnum = value; }
        }

        public int ReadPageCount
        {
            get { return m_readPages; }
            set { m_readPages = value; }
        }

        public int PageCount
        {
            get 
            {
                int v;
                // Locked so a reader on another thread sees the count that GetData increments
                // under the same lock.
                lock (lockObject)
                {
                    v = m_pageCount;
                }
                return v; 
            }
        }
        
        public string DBFileName
        {
            get { return m_fileName; }
            set 
            { 
                m_fileName = value;
                // Assigning null still leaves the bare provider prefix here, which is why the
                // constructor clears the connection string afterwards.
                m_connectionString = DbProvider + m_fileName;
            }
        }

        public DataManager()
        {
            DBFileName = null;
            m_connectionString = null;
        }

        public bool Connect()
        {
            // Without a file name no connection string exists, so nothing is created.
            if (DBFileName == null)
            {
                return false;
            }

            try
            {
                if (m_data == null)
                {
                    m_data = new DataSet();
                }

                if (m_dBAccess == null)
                {
                    m_dBAccess = new AcePmOleDbWrap();
                }
                else if (m_dBAccess.IsConnected())
                {
                    return true;
                }

                if (!m_dBAccess.Connect(m_connectionString))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Objects are nulled after release so a later Connect builds fresh ones instead of reusing
        /// disposed ones.
        /// </summary>
        public void Close()
        {
            if (m_dBAccess != null)
            {
                m_dBAccess.Close();
                m_dBAccess = null;
            }

            if (m_data != null)
            {
                m_data.Clear();
                m_data.Dispose();
                m_data = null;
            }
        }


        public void GetData(string table, string condition)
        {
            if (!Connect())
            {
                return ;
            }
            
            while (true)
            {
                try
                {
                    // The condition is placed right before " AND", so it must begin with its own
                    // WHERE clause. Example: m_pageRowCount 50 and m_readPages 2 give "select top
                    // 100 ... AND RECNUM>0 order by RECNUM".
                    m_sql = "select top " + m_readPages * m_pageInfo.m_pageRowCount + " * from " + table + condition
                                    + " AND RECNUM>" + m_lastMaxRecnum + " order by RECNUM";


                    DataTable dt = new DataTable();
                    if (!m_dBAccess.GetRecords(m_sql, ref dt, false))
                    {
                        break;
                    }

                    // Locked on the DataSet so table adds do not overlap another thread using the
                    // same DataSet.
                    lock (m_data)
                    {
                        if (dt.Rows.Count != 0)
                        {
                            m_data.Tables.Add(dt);
                        }
                        else
                        {
                            break;
                        }
                    }
                    lock (lockObject)
                    {
                        m_pageCount++;
                    }

                    // A short batch means no rows remain above the last RECNUM, so the loop stops.
                    // Example: requesting 100 and receiving 40 ends the read.
                    if (dt.Rows.Count < m_readPages * m_pageInfo.m_pageRowCount)
                    {
                        break;
                    }
                    // Only a full batch moves the resume point, to the last row's RECNUM; the
                    // ORDER BY makes that the highest RECNUM in the batch.
                    m_lastMaxRecnum = Int32.Parse(dt.Rows[dt.Rows.Count - 1]["RECNUM"].ToString());
                }
                catch (Exception)
                {
                    break;
                }
            }

        }

        public virtual void Dispose()
        {
            Close();
        }

        public bool InitData(string sql)
        {
            if (!Connect())
            {
                return false;
            }
            
            try
            {
                try
                {
                    DataTable dt = new DataTable();
                    if (!m_dBAccess.GetRecords(sql, ref dt, false))
                    {
                        return false;
                    }
                    m_data.Tables.Add(dt);
                    // One query counts as a single page; unlike GetData, this assignment is made
                    // outside the shared lock.
                    m_pageCount = 1;
                }
                catch (Exception)
                {
                    Close();
                    return false;
                }
            }
            finally
            {
                // The finally also runs on the false-return paths, when Close may have nulled
                // m_data, hence the null check.
                if (m_data != null && m_data.Tables.Count >0 && m_data.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("No records");
                }
            }
            return true;
        }
    }
}
