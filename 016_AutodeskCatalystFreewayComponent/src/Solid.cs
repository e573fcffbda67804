namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

    /// <summary>
    /// Class for the Solid Gadget
    /// </summary>
    public class Solid : BrowserNodeGadget
    {
        #region Constructors

        /// <summary>
        /// Constructor for the Solid Gadget.
        /// </summary>
        /// <param name="bn">BrowserNode.</param>
        public Solid(BrowserNode bn) : base(bn)
        {
            // Solids reuse the shared body image, so a solid and a quilt row look alike apart from
            // the caption.
            this.SetImages(null, Statics.Body);
        }

        #endregion
    }
}
