using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Extended Translator ImportOptions that holds the document to import into.
    /// </summary>
    public class FusionTranslatorImportOptions : TranslatorImportOptions
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="documentToImport">
        /// <see cref="FreewayDocument"/> into which data will be imported.
        /// </param>
        /// <param name="options">
        /// Host <see cref="TranslatorImportOptions"/> to extend.
        /// </param>
        public FusionTranslatorImportOptions(FreewayDocument documentToImport, TranslatorImportOptions options)
        {
            // Only these four option fields are copied from the host options; options must not be
            // null.
            mDocumentToImport = documentToImport;
            base.ImportFlags = options.ImportFlags;
            base.FileName = options.FileName;
            base.Target = options.Target;
            base.TargetComponentNode = options.TargetComponentNode;
        }

        /// <summary>
        /// Gets document into which data will be imported.
        /// </summary>
        public FreewayDocument DocumentToImport
        {
            // Gives the import the target document it needs.
            get { return mDocumentToImport; }
        }

        /// <summary>
        /// The document into which data will be imported.
        /// </summary>
        private FreewayDocument mDocumentToImport;
    }
}
