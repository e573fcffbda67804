// Stand-in for the modeller's object model: a thicken feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayThickenFeature : FreewayFeature
    {
        public FreewayThickenFeature(FreewayComponent component)
        {
            Component = component;
        }

        public double Thickness { get; private set; }

        public void SetThickness(double value)
        {
            Thickness = value;
        }
    }
}
