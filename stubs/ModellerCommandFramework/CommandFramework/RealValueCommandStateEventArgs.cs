// Stand-in for the modeller's command layer: a value typed in a heads-up field changed, was
// entered (the edit ended) or the edit was cancelled.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class RealValueCommandStateEventArgs : CommandStateEventArgs
    {
        public enum RealValueChangeContext
        {
            PROCESSVALUE,
            ENDEDIT,
            CANCELEDIT
        }

        public RealValueCommandStateEventArgs(RealValueChangeContext context, double value)
        {
            mChangeContext = context;
            mValue = value;
        }

        public RealValueChangeContext mChangeContext;
        public double mValue;
    }
}
