// Stand-in for the modelling framework: the file was written with another byte order.
namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public class FilePlatformErrorOutcome : Outcome
    {
        public FilePlatformErrorOutcome()
            : base("The file was written on an incompatible platform.", true)
        {
        }
    }
}
