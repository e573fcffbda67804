// Stand-in for the modeller's command layer: what a modifier (drag handle) starts from: the
// selection it sits on, its prompts and menus by modifier part, and how it infers.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Inferencing;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Modifiers
{
    public class DataForModifier
    {
        public DataForModifier(ModelSelection selection)
        {
            mSelectionForModifier = selection;
        }

        /// <summary>A modifier at a point of the model, pointing along the direction (a distance handle).</summary>
        public DataForModifier(Autodesk.Catalyst.Components.Core.Math.Point3d position, Autodesk.Catalyst.Components.Core.Math.Vector3d direction)
        {
            mPosition = position;
            mDirection = direction;
        }

        public Autodesk.Catalyst.Components.Core.Math.Point3d mPosition;
        public Autodesk.Catalyst.Components.Core.Math.Vector3d mDirection;
        /// <summary>The distance the handle shows.</summary>
        public double mDistance;

        public ModelSelection mSelectionForModifier;
        public bool mEnableInferencing;
        public bool mEnableDimensions;
        public string mToolTipIdentifier;
        public Dictionary<string, string> mModifierPromptMap = new Dictionary<string, string>();
        public Dictionary<string, object> mModifierContextMenuMap = new Dictionary<string, object>();
        public Dictionary<string, InferenceType> mModifierComponentInferenceType = new Dictionary<string, InferenceType>();
    }
}
