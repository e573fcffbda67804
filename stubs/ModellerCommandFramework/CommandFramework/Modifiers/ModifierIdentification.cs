// Stand-in for the modeller's command layer: the names of the modifiers (drag handles) and their
// parts that commands key their prompts, menus and inference settings by.
namespace Autodesk.Catalyst.Freeway.CommandFramework.Modifiers
{
    public static class ModifierIdentification
    {
        public const string ExtendDistanceToolTip = "ExtendDistanceToolTip";
        public const string FreewayDiadAxisXId = "FreewayDiadAxisXId";
        public const string FreewayDiadAxisYId = "FreewayDiadAxisYId";
        public const string FreewayDiadPlaneXYId = "FreewayDiadPlaneXYId";
        public const string FreewayTriadAxisXId = "FreewayTriadAxisXId";
        public const string FreewayTriadAxisYId = "FreewayTriadAxisYId";
        public const string FreewayTriadAxisZId = "FreewayTriadAxisZId";
        public const string FreewayTriadPlaneXYId = "FreewayTriadPlaneXYId";
        public const string FreewayTriadPlaneXZId = "FreewayTriadPlaneXZId";
        public const string FreewayTriadPlaneYZId = "FreewayTriadPlaneYZId";
        public const string FreewayTriadRotationXId = "FreewayTriadRotationXId";
        public const string FreewayTriadRotationYId = "FreewayTriadRotationYId";
        public const string FreewayTriadRotationZId = "FreewayTriadRotationZId";
        public const string LinearDistanceModifierId = "LinearDistanceModifierId";
        public const string LinearGrabHandleId = "LinearGrabHandleId";
        public const string OffsetFaceWorkPlaneToolTip = "OffsetFaceWorkPlaneToolTip";
        public const string RotationalGrabHandleId = "RotationalGrabHandleId";
    }
}
