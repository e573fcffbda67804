// Stand-in for the modelling framework: the licence service an application registers at start-up,
// which asks the licensing system for the licence. The licensing system is not here: it reports no
// licence (usage unknown, no serial number).
namespace Autodesk.Catalyst.Components.Framework.Services
{
    public class StartupLicenseService : LicenseService
    {
        public StartupLicenseService()
            : base(EnumUsageType.Unknown, string.Empty)
        {
        }
    }
}
