using System.Runtime.Serialization;
using PriveRo.Syvotro.Core.SpatialAPI;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class PointLASClassificationThemeNet : ThemeNet
    {
        /// <summary>
        /// Passes the native theme straight to the base, with no fields of its own.
        /// </summary>
        public unsafe PointLASClassificationThemeNet(Theme* theme)
            : base(theme)
        {
        }
    }
}
