// Stand-in for the modelling framework's user interface layer: the command that changes the active
// sheet's background; a derived command hears before and after the change.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.View
{
    public abstract class CommandViewBackground : Command
    {
        protected CommandViewBackground(Application application)
            : base(application)
        {
        }

        /// <summary>The active model document the background is changed in.</summary>
        public ModelDocument ModelDocument
        {
            get { return Application == null ? null : Application.ActiveDocument as ModelDocument; }
        }

        protected override void OnExecute()
        {
            OnBeginBackgroundChanged();
            OnEndBackgroundChanged();
        }

        protected virtual void OnBeginBackgroundChanged()
        {
        }

        protected virtual void OnEndBackgroundChanged()
        {
        }
    }
}
