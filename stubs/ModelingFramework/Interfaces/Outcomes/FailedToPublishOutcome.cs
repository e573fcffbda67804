// Stand-in for the modelling framework: the outcome reported when publishing (of the named kind) failed.
namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public class FailedToPublishOutcome : Outcome
    {
        public FailedToPublishOutcome(string publisherType)
            : base(string.Format("{0} failed.", publisherType), true)
        {
        }
    }
}
