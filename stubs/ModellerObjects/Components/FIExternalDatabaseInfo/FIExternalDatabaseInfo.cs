// Stand-in for the modeller's drawing-database link of a document (its database, history stream):
// the database is the lost native drawing library's, so this keeps only the file name it was read from.
namespace Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo
{
    public class FIExternalDatabaseInfo
    {
        private string mDatabaseName = string.Empty;

        /// <summary>The file the document's drawing database was read from or written to.</summary>
        public string GetDatabaseName()
        {
            return mDatabaseName;
        }

        public void SetDatabaseName(string name)
        {
            mDatabaseName = name ?? string.Empty;
        }

        /// <summary>Makes the document's database the drawing library's current one (no library here).</summary>
        public void SetActiveDatabase()
        {
        }

        /// <summary>Makes the document's history stream the kernel's current one (no kernel here).</summary>
        public void SetDefaultHistoryStream()
        {
        }

        /// <summary>The kernel's history stream of the document (a native pointer; no kernel here).</summary>
        public unsafe void* GetHistoryStream()
        {
            return null;
        }
    }
}
