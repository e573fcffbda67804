// Stand-in for the file server client's request framework: the view-file update of a file type.
using System.Collections.Generic;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public interface IUpdateViewExtensionHandler
    {
        bool CanUpdateView(FileVersion fv);
        List<FileOperationRecord> GetChildDependents(RequestContext rContext, FileVersion fv, bool supportsRevision, bool includeHidden);
        void FillChildDependentsLocalPaths(RequestContext rContext, string localRoot);
        CreateDwfFileResult CreateDwfFile(RequestContext rContext, FileOperationRecord file, string workingFolder);
    }
}
