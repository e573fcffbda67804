// Stand-in for the modeller's command layer: an angle input (a rotational drag handle and its
// edit box).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class AngularValueCommandState : ModifierCommandState
    {
        /// <summary>Whether the angle entered must be positive.</summary>
        public bool PositiveValuesOnly { get; set; }

        /// <summary>Whether the state's value is shown in the selection pill.</summary>
        public bool ValidForSelectionPill { get; set; }

        public AngularValueCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }
    }
}
