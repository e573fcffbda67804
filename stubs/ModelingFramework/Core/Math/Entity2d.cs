// Stand-in for the modelling framework's math library: base of the 2-D geometry entities.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public abstract class Entity2d
    {
        public abstract Entity2dType EntityType { get; }
    }
}
