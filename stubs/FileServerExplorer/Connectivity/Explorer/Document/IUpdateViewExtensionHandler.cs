// Stand-in for the file server explorer's document framework: a file type's part in the update view command.
using System.Collections.Generic;
using Connectivity.Common;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public interface IUpdateViewExtensionHandler
    {
        bool CanUpdateView(FileVersion fv, bool bShowRestriction);
        List<EnhancedHierarchyItem> GetDependents(FileVersion fv);
        string UpdateProjectFile(List<EnhancedHierarchyItem> depList);
        Dictionary<string, bool> GetLayouts(string filePath, ref List<RestrictionsDialog.RestrictionReasonPair> restrictions);
        UpdateViewExtensionHandlerCadFileType GetCadFileType(FileVersion fv);
        long GetCadApplicationVersion();
    }
}
