// Stand-in for the modeller's object model: the names of the document's selection sets (the default
// one holds the user's selection; commands may work in sets of their own).
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public static class FreewaySelectionManager
    {
        public const string DEFAULT_SELECTION_SET = "Default";
    }
}
