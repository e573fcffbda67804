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

        /// <summary>The entity moved by the matrix (a new entity; each kind says how it moves).</summary>
        public Entity3d transformBy(Matrix3d matrix)
        {
            return TransformedBy(matrix);
        }

        /// <summary>The entity scaled by the factor about the point.</summary>
        public Entity3d scaleBy(double factor, Point3d center)
        {
            Matrix3d scaling = new Matrix3d();
            for (int i = 0; i < 3; i++)
            {
                scaling[i, i] = factor;
                scaling[i, 3] = center[i] * (1.0 - factor);
            }
            return TransformedBy(scaling);
        }

        /// <summary>The entity moved along the vector.</summary>
        public Entity3d translateBy(Vector3d offset)
        {
            Matrix3d translation = new Matrix3d();
            translation.setTranslation(offset);
            return TransformedBy(translation);
        }

        /// <summary>The kinds that can be moved say how.</summary>
        protected virtual Entity3d TransformedBy(Matrix3d matrix)
        {
            throw new System.NotSupportedException(GetType().Name + " cannot be transformed by this stand-in");
        }
    }
}
