// Stand-in for the modeller's request framework: a change to a modeller document that can be
// undone. Made, it joins the application's undo record (its document's open multi-transaction).
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FreewayFramework
{
    public abstract class FreewayTransaction : Transaction
    {
        public FreewayTransaction(FreewayDocument document, bool preview)
            : base(document)
        {
            Preview = preview;
            if (TransactionManager != null)
                TransactionManager.AddToMultiTransaction(this, false);
        }

        /// <summary>Brings the document's 3-D dimensions up to date after the change.</summary>
        public void UpdateDimension()
        {
            FreewayDocument document = Document as FreewayDocument;
            if (document != null)
                document.VisitAnnotations(new FreewayAnnotationUpdater(document, new FreewayStatus(), Preview));
        }
    
        /// <summary>A change that is not a preview.</summary>
        public FreewayTransaction(FreewayDocument document)
            : this(document, false)
        {
        }
    
        /// <summary>The modeller document changed.</summary>
        public FreewayDocument FreewayDoc
        {
            get { return Document as FreewayDocument; }
        }
    }
}
