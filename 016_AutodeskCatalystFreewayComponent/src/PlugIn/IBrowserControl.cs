namespace Autodesk.Catalyst.Freeway.Components.Browser.PlugIn
{
    /// <summary>
    /// The browser of one document as the requests see it: its model-sync handler, through which
    /// a deleted object is scrubbed from the favorites.
    /// </summary>
    public interface IBrowserControl
    {
        BrowserEventHandler BrowserEventHandler { get; }
    }
}
