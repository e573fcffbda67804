// Stand-in for the modeller's command layer: what a generic option state reports (the option chosen).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class GenericOptionCommandStateEventArgs : CommandStateEventArgs
    {
        public enum ContextArgs
        {
            eOptionModified,
        }

        public GenericOptionCommandStateEventArgs(string activeOption)
        {
            mActiveOption = activeOption;
        }

        public string mActiveOption;

        public ContextArgs mContextArg = ContextArgs.eOptionModified;
    }
}
