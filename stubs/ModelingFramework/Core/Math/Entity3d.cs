// Stand-in for the modelling framework's math library: base of the 3-D geometry entities.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public abstract class Entity3d
    {
        public abstract Entity3dType EntityType { get; }

        /// <summary>A copy of the entity.</summary>
        public Entity3d Clone()
        {
            return (Entity3d)MemberwiseClone();
        }
    }
}
