// Stand-in for the modelling framework: the units a document shows its lengths and angles in.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Units
    {
        public Units(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }
    }
}
