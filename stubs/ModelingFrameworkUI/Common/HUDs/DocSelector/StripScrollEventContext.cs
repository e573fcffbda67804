// Stand-in for the modelling framework's user interface layer: a strip of thumbnails was scrolled by
// a number of items (negative: towards its start).
namespace Autodesk.Catalyst.UI.Common.HUDs.DocSelector
{
    public class StripScrollEventContext
    {
        public StripScrollEventContext(int delta)
        {
            Delta = delta;
        }

        public int Delta { get; private set; }
    }
}
