using System;
using System.Collections.Generic;

using Connectivity.Common;
using Connectivity.Services.Document;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Document;
using Connectivity.Explorer.Document.ViewModel;
using System.IO;
using Connectivity.Explorer.Document.Objects;
using Exception = System.Exception;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    public class UpdateViewExtensionHandler : IUpdateViewExtensionHandler
    {
        #region IUpdateViewExtensionHandler Members

        /// <summary>
        /// Every file version is accepted for a view update.
        /// </summary>
        bool IUpdateViewExtensionHandler.CanUpdateView(FileVersion fv, bool bShowRestriction)
        {
            return true;
        }

        List<EnhancedHierarchyItem> IUpdateViewExtensionHandler.GetDependents(FileVersion fv)
        {
            FileRelationshipGatherer gatherer = null;
            // A registered provider supplies the gatherer. Without one, the gatherer covers only
            // this single version.
            IUpdateViewProviderService srv = CommonApp.Instance.Services.Get<IUpdateViewProviderService>();
            IUpdateViewProvider provider = srv.Provider;
            if (provider != null)
            {
                gatherer = provider.GetFileRelationshipGatherer(fv);
            }
            else
            {
                gatherer = new VersionRelationshipGatherer(new List<FileVersion>() { fv });
            }

            //We don't want to get the latest and the default is to get the latest.  
            //If gatherer is a WIPbasedVersionGatherer, we need to override GetLatest to fase in order to consistent with AutoCAD behavior that does not refreah to the latest.  
            //The ReleasedBiased flag is not relevant because what's on hand (WIP or released) is used and it will not refresh to the latest WIP or released version. 
            gatherer.GetLatest = false;
            gatherer.ReleasedBiased = true;
            // Gathers both directions: files this version references and files that reference it.
            // The flags above must be set before this call.
            gatherer.GatherRelationships(RelationshipOptions.Consumes | RelationshipOptions.ConsumedBy);
            List<EnhancedHierarchyItem> result = GathererHelper.GetAllEnhanceHirarchyItemsFromGatherer(gatherer);
            return result;
        }

        string IUpdateViewExtensionHandler.UpdateProjectFile(List<Explorer.Document.EnhancedHierarchyItem> depList)
        {
            return String.Empty;
        }

        /// <summary>
        /// Never returns null. If the drawing cannot be opened, its file name and the exception
        /// message are added to restrictions and the dictionary comes back empty.
        /// </summary>
        Dictionary<string, bool> IUpdateViewExtensionHandler.GetLayouts(string filePath, ref List<RestrictionsDialog.RestrictionReasonPair> restrictions)
        {
            Dictionary<string, bool> Results = new Dictionary<string, bool>();
            DwgDatabase dwgDb = null;
            try
            {
                int iExtendedMessage = 0;
                dwgDb = new DwgDatabase(filePath, FileShare.ReadWrite, out iExtendedMessage);
            }
            catch (Exception ex)
            {
                RestrictionsDialog.RestrictionReasonPair rrp = new RestrictionsDialog.RestrictionReasonPair(Path.GetFileName(filePath), ex.Message);
                restrictions.Add(rrp);
                return Results;
            }
            // This call sits outside the try block, so an exception thrown here reaches the caller
            // instead of becoming a restriction.
            Results = dwgDb.GetLayouts();
            return Results;
        }

        UpdateViewExtensionHandlerCadFileType IUpdateViewExtensionHandler.GetCadFileType(FileVersion fv)
        {
            return UpdateViewExtensionHandlerCadFileType.Autodesk_AutoCAD;
        }

        long IUpdateViewExtensionHandler.GetCadApplicationVersion()
        {
            
            return 0;
        }

        #endregion
    }
}
