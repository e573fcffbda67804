// Stand-in for the drafting host's application services: where the host keeps its per-user registry settings.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class HostApplicationServices
    {
        public static HostApplicationServices Current { get; } = new HostApplicationServices();

        // Under HKEY_CURRENT_USER.
        public string UserRegistryProductRootKey
        {
            get { return @"Software\DraftingHost\StandIn"; }
        }
    }
}
