/*
 * Holds product feature availability flags as public mutable static fields shared across the
 * process, with no instance state.
 */
namespace PriveRo.Syvotro.Common.Platform
{
    /// <summary>
    /// Represents product dependent settings.
    /// </summary>
    public class ProductDependentSettings
    {
        /// <summary>
        /// Every flag starts true, so a feature stays available unless other code sets it false.
        /// </summary>
        public static bool StereoIsAvailable = true;
        public static bool Editor2DIsAvailable = true;
        public static bool Editor3DIsAvailable = true;
        public static bool ProjectionIsAvailable = true;
        public static bool ReprojectionInFlyIsAvailable = true;
        public static bool PiramidIsAvailable = true;
        public static bool IndexIsAvailable = true;
        public static bool EnterpriseIsAvailable = true;
    }
}
