// Stand-in for the modeller's command layer: what a toggle option state reports (switched on or off).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class ToggleOptionCommandStateEventArgs : CommandStateEventArgs
    {
        public enum ContextArgs
        {
            ToggleOn,
            ToggleOff,
            /// <summary>The option is about to switch (sent first when the state asks for it: FirePreToggle).</summary>
            PRE_TOGGLE,
            Enum_Checked = ToggleOn,
            Enum_UnChecked = ToggleOff,
            NameFlip = ToggleOn,
            NameDefault = ToggleOff,
            kOptionSetChecked = ToggleOn,
            kOptionSetUnchecked = ToggleOff,
            TOGGLE_ON = ToggleOn,
            TOGGLE_OFF = ToggleOff,
            kToggleOptionSelected = ToggleOn,
            kToggleOptionDeselected = ToggleOff,
            OptionSelected = ToggleOn,
            OptionUnselected = ToggleOff,
            QuiltSelect = ToggleOn,
            TangentSelect = ToggleOff,
        }

        public ToggleOptionCommandStateEventArgs(bool on)
        {
            mContextArg = on ? ContextArgs.ToggleOn : ContextArgs.ToggleOff;
        }

        public ToggleOptionCommandStateEventArgs(ContextArgs context)
        {
            mContextArg = context;
        }

        public ContextArgs mContextArg;
    }
}
