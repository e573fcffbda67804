/*
 * Wraps a native transparent composite grid theme by passing its pointer to the base as a
 * composite grid theme, and adds no state.
 */
using System.Runtime.Serialization;
using PriveRo.Syvotro.Core.SpatialAPI;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class TransparentComposite3DGridThemeNet : Composite3DGridThemeNet
    {
        public unsafe TransparentComposite3DGridThemeNet(TransparentComposite3DGridTheme* transparentComposite3DGridTheme)
            : base((Composite3DGridTheme*)transparentComposite3DGridTheme)
        {
        }
    }
}
