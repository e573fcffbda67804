// Stand-in for the modelling framework: the file is not in a format the application reads.
namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public class FileNotRecongnizedOutcome : Outcome
    {
        public FileNotRecongnizedOutcome()
            : base("The file is not recognized.", true)
        {
        }
    }
}
