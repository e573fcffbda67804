// Stand-in for the modeller's command layer: what a diad modifier (two axes in a plane at an origin,
// moved by offsets along them) starts from.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Modifiers
{
    public class DataForDiadModifier : DataForModifier
    {
        public DataForDiadModifier(ModelSelection selection)
            : base(selection)
        {
        }

        public Point3d m_Origin;
        public Vector3d m_xVect;
        public Vector3d m_yVect;
        public double m_xOffset;
        public double m_yOffset;
    }
}
