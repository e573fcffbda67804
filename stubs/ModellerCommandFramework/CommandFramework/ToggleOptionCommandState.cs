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
                if (FirePreToggle && Interactor.CommandStates.Contains(this))
                    Fire(new ToggleOptionCommandStateEventArgs(ToggleOptionCommandStateEventArgs.ContextArgs.PRE_TOGGLE));
                mChecked = value;
                if (Interactor.CommandStates.Contains(this))
                    Fire(new ToggleOptionCommandStateEventArgs(value));
            }
        }

        /// <summary>The same as Checked; the callers spell it both ways.</summary>
        public bool IsChecked
        {
            get { return Checked; }
        }

        /// <summary>Whether switching first reports PRE_TOGGLE.</summary>
        public bool FirePreToggle { get; set; }

        /// <summary>The icon of the option's control on the command's context page.</summary>
        public System.Drawing.Icon ControlIcon { get; set; }
    }
}
