// Stand-in for the modeller's object model: the modeller's side of its drawing database (the
// drawing library's, which is not here), so there are no pending changes to write into it.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public static class CADDWG
    {
        /// <summary>Writes the pending drawing changes into the drawing database.</summary>
        public static void FlushDwgChanges()
        {
        }

        /// <summary>Brings the drawing database up to date with the model.</summary>
        public static void UpdateDwgDatabase()
        {
        }
    }
}
