// Stand-in for the modeller's command layer: what a toggle option state reports (switched on or off).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class ToggleOptionCommandStateEventArgs : CommandStateEventArgs
    {
        public enum ContextArgs
        {
            ToggleOn,
            ToggleOff,
            Enum_Checked = ToggleOn,
            Enum_UnChecked = ToggleOff,
            NameFlip = ToggleOn,
            NameDefault = ToggleOff,
        }

        public ToggleOptionCommandStateEventArgs(bool on)
        {
            mContextArg = on ? ContextArgs.ToggleOn : ContextArgs.ToggleOff;
        }

        public ContextArgs mContextArg;
    }
}
