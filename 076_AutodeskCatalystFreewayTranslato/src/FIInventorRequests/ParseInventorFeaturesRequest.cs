using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIInventorRequests
{
    /// <summary>
    /// Turns the bodies an import brought into a component into B-Rep features.
    /// </summary>
    public class ParseInventorFeaturesRequest : BasicRequest
    {
        private FreewayDocument mDocument;
        private FreewayComponent mComponent;

        public ParseInventorFeaturesRequest(FreewayDocument document, FreewayComponent component)
        {
            mDocument = document;
            mComponent = component;
        }

        public override void Execute(ref FreewayStatus status)
        {
            // Feature recognition is the modelling kernel's, which is not in this build: the
            // component's bodies stay as they are.
        }
    }
}
