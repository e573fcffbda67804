// Stand-in for the modeller's object model: the identifiers of the modeller's object plug-in and
// of the types it registers (the modeller's document).
using System;

namespace Autodesk.Catalyst.Freeway.PlugIns.PlugIn
{
    public class Globals
    {
        public static readonly string UniqueIdentifier = "Autodesk.Catalyst.Freeway.PlugIns";

        public class RegisteredTypes
        {
            public static readonly Guid FreewayDocument = new Guid("{6C1F7A3E-2D4B-4E8A-9F10-5B7C3D2E1A90}");
        }
    }
}
