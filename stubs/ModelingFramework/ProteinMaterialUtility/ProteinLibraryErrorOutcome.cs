// Stand-in for the material library: the error outcome reported when a material library cannot be loaded.
using Autodesk.Catalyst.Components.Interfaces.Outcomes;

namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public class ProteinLibraryErrorOutcome : Outcome
    {
        public ProteinLibraryErrorOutcome(string message)
            : base(message, true)
        {
        }
    }
}
