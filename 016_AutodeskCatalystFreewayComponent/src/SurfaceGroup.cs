using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Represents the full stack of profile/trajectory pairs and surfaces
    /// that we find when we unwrap a SurfaceGroup object.
    /// </summary>
    public class SurfaceGroup : BrowserNodeGadget
    {
        public SurfaceGroup(BrowserNode bn) :
            base(bn)
        {
            // No image for the first state; the generic folder image for the second.
            this.SetImages(null, Statics.GenericFolder);
        }
    }
}
