// Stand-in for the file server client's request framework: reads and fetches the files of a view update.
using System.Collections.Generic;
using System.IO;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.ApplicationFramework
{
    public static class UpdateViewHelper
    {
        public static List<FileOperationRecord> GetDependents(RequestContext rContext, FileVersion fv, bool supportsRevision, bool includeHidden)
        {
            List<FileOperationRecord> records = new List<FileOperationRecord>();
            foreach (PluginOperationNode node in new GetFileVersionDependentsHelper(fv).GetChildDependents(rContext, true, false))
                records.Add(new FileOperationRecord(node.FileVersion));
            return records;
        }

        public static void FillLocalPaths(RequestContext rContext, List<FileOperationRecord> records, string localRoot)
        {
            foreach (FileOperationRecord record in records)
            {
                record.LocalPath = Path.Combine(localRoot, record.FileVersion.Name);
                System.IO.File.Copy(record.FileVersion.LocalPath, record.LocalPath, true);
            }
        }
    }
}
