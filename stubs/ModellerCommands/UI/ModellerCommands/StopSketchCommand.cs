// Stand-in for the modeller's lost sketch commands: stop sketch, which the sketch grid's glyph (053) and the
// ribbon (113) run. It stops editing the active sketch of the active document through the sketching request
// that does this work (137's StopSketchRequest), run by the document as a change request.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.SketchingRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.ModellerCommands
{
    public class StopSketchCommand : Command
    {
        public StopSketchCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.StopSketchCommand; }
        }

        protected override void OnExecute()
        {
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            if (document == null)
                return;
            FreewayStatus status = new FreewayStatus();
            document.ProcessChangeRequest(new StopSketchRequest(document), ref status);
        }
    }
}
