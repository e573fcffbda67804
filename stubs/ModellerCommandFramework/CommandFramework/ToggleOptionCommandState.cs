// Stand-in for the modeller's command layer: an on/off option (a check box or toggle glyph);
// switching it tells the interactor once the state is one of the interactor's.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class ToggleOptionCommandState : FreewayCommandState
    {
        private bool mChecked;

        public ToggleOptionCommandState(Application application, FreewayCmdInteractor interactor)
            : base(application, interactor)
        {
        }

        /// <summary>Whether the option is on; switching it tells the interactor.</summary>
        public bool Checked
        {
            get { return mChecked; }
            set
            {
                if (mChecked == value)
                    return;
                mChecked = value;
                if (Interactor.CommandStates.Contains(this))
                    Fire(new ToggleOptionCommandStateEventArgs(value));
            }
        }
    }
}
