// Stand-in for the modeller's command layer: what the sketch point state reports (a click, typed
// coordinates); the listener says whether it shows a preview.
namespace Autodesk.Catalyst.Freeway.CommandFramework.SketchFramework
{
    public class PointDefintionSketchCmdStateEventArgs : CommandStateEventArgs
    {
        public enum EventArgs
        {
            ClickPressed,
            DataEdit,
        }

        public EventArgs mEventArgs;

        public bool eventTriggersPreview;
    }
}
