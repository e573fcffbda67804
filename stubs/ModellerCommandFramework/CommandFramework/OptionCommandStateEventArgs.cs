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
            /// <summary>An option is about to be chosen (sent when the state asks for it).</summary>
            E_PRE_OPTION,
            /// <summary>The spelling of an option chosen in the framework version part 085 was built against.</summary>
            E_POST_OPTION = Enum_Selection,
            eOptionModified = Enum_Selection,
            kDropdownOptionChange = Enum_Selection,
        }

        public OptionCommandStateEventArgs(ContextArgs context)
        {
            mContextArg = context;
        }

        public ContextArgs mContextArg;
    }
}
