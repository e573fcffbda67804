// Stand-in for the modeller's command layer: a text input's event (the text entered).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class StringValueCommandEventArgs : CommandStateEventArgs
    {
        public string mValue;
    }
}
