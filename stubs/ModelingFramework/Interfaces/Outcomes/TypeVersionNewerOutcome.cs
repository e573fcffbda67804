// Stand-in for the modelling framework: an object in the file is of a newer version of its type (it is still
// loaded).
namespace Autodesk.Catalyst.Components.Interfaces.Outcomes
{
    public class TypeVersionNewerOutcome : Outcome
    {
        public TypeVersionNewerOutcome(string typeName, ulong knownVersion, ulong savedVersion)
            : base(string.Format("{0} was saved with version {2}, newer than {1}.", typeName, knownVersion, savedVersion), false)
        {
        }
    }
}
