// Stand-in for the modelling framework: the file was written by a newer version of the product.
namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public class FileVersionNewerOutcome : Outcome
    {
        public FileVersionNewerOutcome()
            : base("The file was written by a newer version.", true)
        {
        }

        public FileVersionNewerOutcome(string productName, int majorVersion, int minorVersion, int buildVersion)
            : base(string.Format("The file was written by {0} {1}.{2}.{3}.", productName, majorVersion, minorVersion, buildVersion), true)
        {
        }
    }
}
