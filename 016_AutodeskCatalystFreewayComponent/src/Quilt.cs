namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

    /// <summary>
    /// Class for the Quilt Gadget
    /// </summary>
    public class Quilt : BrowserNodeGadget
    {
        #region Constructors

        /// <summary>
        /// Constructor for the Quilt Gadget.
        /// </summary>
        /// <param name="bn">BrowserNode.</param>
        public Quilt(BrowserNode bn) : base(bn)
        {
            // Quilts reuse the shared body image; the "Quilt" caption is what sets them apart from
            // solids.
            this.SetImages(null, Statics.Body);
        }

        #endregion
    }
}
