// Stand-in for the modelling framework: the outcome reported when a file could not be loaded.
namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public class FailedToLoadFileOutcome : Outcome
    {
        public FailedToLoadFileOutcome(string fileName)
            : base(string.Format("{0} could not be loaded.", fileName), true)
        {
        }
    }
}
