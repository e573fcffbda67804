using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// Development class to test overriding of the Appearance construct
    /// </summary>
    public class HatchAppearance : Appearance
    {
        /// <summary>
        /// Adds no data, so it saves and loads exactly as Appearance.
        /// </summary>
        public HatchAppearance(IStorageProvider provider)
            : base(provider)
        {
        }
    }
}
