namespace Autodesk.Catalyst.Freeway.Components
{
    public partial class FIDWFImporter
    {
        ///<summary>
        /// The views pass both ImportViews overloads share: the prepared views importer reads the
        /// views of the presentation resource under the given id.
        ///</summary>
        unsafe void _ImportViews(CViewsImporter *pViewsImporter, DWFToolkit.DWFContentPresentationResource *pRes, DWFCore.DWFString *kzID)
        {
            Module1.ImportPresentationViews(pViewsImporter, pRes, kzID);
        }
    }
}
