// Stand-in for the modeller's object model: what the isolate command is run with (the document and
// the object to isolate).
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class IsolateComponentCommandContext
    {
        public IsolateComponentCommandContext(Document document, PathedObject target)
        {
            Document = document;
            Target = target;
        }

        public Document Document { get; private set; }

        public PathedObject Target { get; private set; }

        /// <summary>The component instance isolated (the target; the callers use both names).</summary>
        public PathedObject TargetInstance
        {
            get { return Target; }
        }
    }
}
