// Stand-in for the modeller's object model: a surface offset feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySurfaceOffsetFeature : FreewayFeature
    {
        public FreewaySurfaceOffsetFeature(FreewayComponent component)
        {
            Component = component;
        }

        public double Offset { get; private set; }

        public void SetOffset(double value)
        {
            Offset = value;
        }
    }
}
