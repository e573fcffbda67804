// Stand-in for the modeller's object model: the modeller's application settings a document reads
// (whether a right click selects the highlighted objects first).
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayApplicationSettings
    {
        public bool mRightClickSelection;
    }
}
