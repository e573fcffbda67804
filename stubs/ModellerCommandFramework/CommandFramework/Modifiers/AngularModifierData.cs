// Stand-in for the modeller's command layer: what an angular modifier (a rotation handle about
// an axis) starts from.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Modifiers
{
    public class AngularModifierData : DataForModifier
    {
        public enum eGrabHandleType
        {
            BarrelUniDirection,
        }

        public AngularModifierData(ModelSelection selection, bool enableInferencing)
            : base(selection)
        {
            mEnableInferencing = enableInferencing;
        }

        public eGrabHandleType mGrabHandleType;
        public Point3d mAxisPoint;
        public Vector3d mAxisVector;
        public Point3d mGrabPoint;
        public double mUpperRotationLimit;
        public double mLowerRotationLimit;
        public TerminationType mTerminationType;
        public object mSnapEntityType;
    }
}
