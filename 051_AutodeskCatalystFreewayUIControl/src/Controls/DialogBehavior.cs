/*
 * Hides the heads-up display whenever a document is closed or deactivated, so a dialog does not
 * stay on screen over a document that is no longer current. Begin attaches one handler to both
 * document events and End detaches it, so every Begin needs a matching End or the handler keeps
 * firing.
 */
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class DialogBehavior : HeadsUpDisplayBehavior
    {
        public DialogBehavior(HeadsUpDisplay hud) : base(hud) {}

        public override void Begin()
        {
            DocumentEvents de = HeadsUpDisplay.Application.EventManager.DocumentEvents;
            de.OnDocumentEventClosed += new DocumentEventContextHandler(docEvents_OnDocumentEventDeactivated);
            de.OnDocumentEventDeactivated += new DocumentEventContextHandler(docEvents_OnDocumentEventDeactivated);
        }

        public override void End()
        {
            DocumentEvents de = HeadsUpDisplay.Application.EventManager.DocumentEvents;
            // Removing a newly built delegate works because delegates compare equal when they
            // share target and method.
            de.OnDocumentEventClosed -= new DocumentEventContextHandler(docEvents_OnDocumentEventDeactivated);
            de.OnDocumentEventDeactivated -= new DocumentEventContextHandler(docEvents_OnDocumentEventDeactivated);
        }

        private void docEvents_OnDocumentEventDeactivated(DocumentEventContext context)
        {
            // The guard keeps Hide from being called on a display that is already hidden.
            if (HeadsUpDisplay != null && HeadsUpDisplay.IsShowing())
            {
                HeadsUpDisplay.Hide();
            }
        }
    }
}
