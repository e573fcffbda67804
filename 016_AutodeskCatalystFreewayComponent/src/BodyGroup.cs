namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using Autodesk.Catalyst.Freeway.Properties;

    /// <summary>
    /// Class for the Body Group Gadget.
    /// </summary>
    public class BodyGroup : BrowserNodeGadget
    {
        #region Constructors

        /// <summary>
        /// Constructor for BodyGroup.
        /// </summary>
        /// <param name="bn">BrowserNode.</param>
        public BodyGroup(BrowserNode bn) : base(bn)
        {
            // Groups show the generic folder image from the Freeway resources rather than a body
            // icon.
            this.SetImages(null, FreewayResource.GenericFolder);
        }

        #endregion
    }
}
