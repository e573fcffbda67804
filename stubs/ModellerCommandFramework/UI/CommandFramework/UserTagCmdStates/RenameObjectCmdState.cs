// Stand-in for the modeller's command layer: the in-place text editor state of the rename command.
// It holds the object being renamed, its old text and where the editor sits.
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework.UserTagCmdStates
{
    public class RenameObjectCmdState : FreewayCommandState
    {
        public RenameObjectCmdState(PathedObject targetObject, object oldText, Application application, FreewayCmdInteractor interactor, IBindLocation locationBinder)
            : base(application, interactor)
        {
            TargetObject = targetObject;
            OldText = oldText;
            LocationBinder = locationBinder;
        }

        public object OldText { get; set; }

        public PathedObject TargetObject { get; set; }

        public IBindLocation LocationBinder { get; set; }

        /// <summary>Takes the editor away (this stand-in shows none).</summary>
        public void HideUI()
        {
        }

        /// <summary>The editor is closed with the text typed: Enter commits it, Escape does not.</summary>
        public void EndEdit(string text, bool commit)
        {
            Fire(new RenameObjectCmdStateEventArgs(text, commit));
        }
    }
}
