// Stand-in for the modeller's command layer: what an options state reports (an option chosen, the
// options refreshed, its ribbon button clicked).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class OptionCommandStateEventArgs : CommandStateEventArgs
    {
        public enum ContextArgs
        {
            Enum_Selection,
            RefreshOptions,
            RibbonButtonClicked,
        }

        public OptionCommandStateEventArgs(ContextArgs context)
        {
            mContextArg = context;
        }

        public ContextArgs mContextArg;
    }
}
