/*
 * Reinterprets a native DL theme pointer as a qualitative graph theme for the base constructor,
 * adding no members.
 */
using System.Runtime.Serialization;
using PriveRo.Syvotro.Core.SpatialAPI;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class Graph3DQualitativeDLThemeNet : Graph3DQualitativeThemeNet
    {
        public unsafe Graph3DQualitativeDLThemeNet(Graph3DQualitativeDLTheme* graph3DQualitativeDLTheme)
            : base((Graph3DQualitativeTheme*)graph3DQualitativeDLTheme)
        {
        }

    }
}
