/*
 * Passes a native theme pointer straight to the base wrapper and adds no state of its own.
 */
using PriveRo.Syvotro.Core.SpatialAPI;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class PerforationNet3DThemeNet : ThemeNet
    {
		public unsafe PerforationNet3DThemeNet(Theme* theme):base(theme)
		{}
    }
}
