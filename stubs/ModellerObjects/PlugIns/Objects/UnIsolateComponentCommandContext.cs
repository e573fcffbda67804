// Stand-in for the modeller's object model: what the un-isolate command is run with (the document).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class UnIsolateComponentCommandContext
    {
        public UnIsolateComponentCommandContext(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }
    }
}
