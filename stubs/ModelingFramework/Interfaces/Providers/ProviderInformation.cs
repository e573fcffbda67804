// Stand-in for the modelling framework: what a file's provider (translator) left on an object that no
// plug-in reads, kept as a zombie so that it is written back unchanged.
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Providers
{
    public class ProviderInformation : StorageObjectZombie
    {
        public ProviderInformation(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }
    }
}
