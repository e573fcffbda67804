namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

    /// <summary>
    /// Class for the Body item in the browser
    /// </summary>
    public class Body : BrowserNodeGadget
    {
        #region Constructors

        public Body(BrowserNode bn) : base(bn)
        {
            // Uses the shared body image, the same one the Solid and Quilt gadgets use.
            this.SetImages(null, Statics.Body);
        }

        #endregion
    }
}
