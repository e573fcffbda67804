// Stand-in for the modeller's command layer: a text input (an edit box on the command's context page);
// a text entered goes to the interactor.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class StringValueCommandState : FreewayCommandState
    {
        public StringValueCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>The text in the edit box.</summary>
        public string TextBoxText { get; private set; } = string.Empty;

        /// <summary>The user types a text.</summary>
        public void EnterText(string text)
        {
            TextBoxText = text;
            StringValueCommandEventArgs args = new StringValueCommandEventArgs();
            args.mValue = text;
            Fire(args);
        }
    }
}
