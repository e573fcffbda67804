namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Base of the circle and sphere selections: the radius around their center.
    /// </summary>
    public abstract class RadiusSelection : SelectionParameters
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="radius"> radius</param>
        public RadiusSelection(double radius)
        {
            Radius = radius;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public RadiusSelection()
        {
            Radius = 0;
        }
        /// <summary>
        /// Radius
        /// </summary>
        public double Radius;
    }
}
