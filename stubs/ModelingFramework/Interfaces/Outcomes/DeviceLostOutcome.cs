// Stand-in for the modelling framework: the outcome the renderer reports while its graphics device is
// lost (one instance; the stand-in's renderer never loses it).
namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public class DeviceLostOutcome : Outcome
    {
        private static readonly DeviceLostOutcome sInstance = new DeviceLostOutcome();

        private DeviceLostOutcome()
            : base("The graphics device was lost.", true)
        {
        }

        public static DeviceLostOutcome Instance
        {
            get { return sInstance; }
        }
    }
}
