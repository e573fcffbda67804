// Stand-in for the modelling framework: the user's choices for one environment; -1 (gains, scale)
// and 0 (fit) mean not chosen yet.
namespace Autodesk.Catalyst.Components.Framework.Settings.EnvironmentsSettings
{
    public class EnvironmentInfo
    {
        public string mName;
        public float mAmbientLightGain = -1;
        public float mAutoScaleFactor = -1;
        public int mFit;
    }
}
