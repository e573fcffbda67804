// Stand-in for the modeller's command layer: what a triad modifier (three axes and rotations at an
// origin) starts from, and which of its parts the user may drag.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Modifiers
{
    public class DataForTriadModifier : DataForModifier
    {
        public DataForTriadModifier(ModelSelection selection)
            : base(selection)
        {
        }

        public FreewayTriadModifier.ModifierComponentType m_SelectableComponents;
        public Point3d m_Origin;
        public Vector3d m_xVect;
        public Vector3d m_yVect;
        public Vector3d m_zVect;
        public double m_xRotation;

        /// <summary>The handles of the triad shown.</summary>
        public FreewayTriadModifier.ModifierComponentType m_VisibleModifiers;

        /// <summary>Whether the components dragged are hidden while the triad is dragged.</summary>
        public bool m_bHideComponentsWhileDragging = true;

        /// <summary>Whether the triad may be turned to a new orientation.</summary>
        public bool m_bAllowReorientation;
    }
}
