// Stand-in for the modelling framework: the licence the application runs under (usage type and
// serial number), as the licensing system reports it; none is registered unless the application does.
using System;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;

namespace Autodesk.Catalyst.Components.Framework.Services
{
    public class LicenseService : Service
    {
        public static readonly Guid LicenseServiceType = new Guid("5C1D6B1E-3F0A-4E55-9D7A-2B1F4E8C6A01");

        public enum EnumUsageType
        {
            Unknown,
            Educational,
            Education,
        }

        public LicenseService(EnumUsageType usageType, string serialNumber)
        {
            UsageTypeEnum = usageType;
            SerialNumber = serialNumber;
        }

        public EnumUsageType UsageTypeEnum { get; private set; }

        public string SerialNumber { get; private set; }

        public override Guid UniqueIdentifier
        {
            get { return LicenseServiceType; }
        }

        public override Guid ServiceType
        {
            get { return LicenseServiceType; }
        }
    }
}
