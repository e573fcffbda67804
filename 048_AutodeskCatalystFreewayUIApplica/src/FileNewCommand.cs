/*
 * Runs the new-document command. It first leaves any active simple-measure mode and deactivates
 * the current DWG database, then adds a document of the type the document service reports as its
 * default.
 */
using System;
using Autodesk.Catalyst.Freeway.CommandFramework.Measure;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Services;
using Autodesk.Catalyst.Components.Framework.Services;

namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    #region FileNewCommand

    /// <summary>
    /// Creates a new drawing.
    /// </summary>
    public class FileNewCommand : Autodesk.Catalyst.Components.Framework.Objects.Command
    {
        public FileNewCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application) : base(application)
        {
        }

        ~FileNewCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return "FreewayFileNewCommand";
            }
        }

        /// <summary>
        /// Both deactivations run before Documents.Add, while the previous document is still the
        /// active one.
        /// </summary>
        protected override void OnExecute()
        {
            FreewaySimpleMeasureMode.DeActivateMeasureMode();
            FIDwgUtil.DeactivateCurrentDatabase();

            Application.Documents.Add(DocumentType);
        }

        /// <summary>
        /// Virtual, so a subclass can create a different document type; this version reads the
        /// document service's DefaultDocumentType.
        /// </summary>
        protected virtual Guid DocumentType
        {
            get
            {
                DocumentService documentService = Application.ServiceManager.GetService(DocumentService.DocumentServiceType) as DocumentService;
                if (null == documentService)
                {
                    // Without a registered document service, the command requests Guid.Empty
                    // instead of stopping here.
                    return Guid.Empty;
                }

                return documentService.DefaultDocumentType.GlobalTypeIdentifier;
            }
        }
    }

    #endregion
}
