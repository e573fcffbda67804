// Stand-in for the modeller's object events: tells whoever listens (the browser, the views) that an
// object of a document changed, was added or removed, through the browser-object events of the
// document's application ("Freeway-Events-BrowserObject"); the parent is the event's sender.
using Autodesk.Catalyst.Components.Framework.Objects;
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public static class ObjectEvents
    {
        public static void FireObjectModifiedEvent(object document, object changedObject, object parent)
        {
            FreewayObjectEvents events = EventsOf(document);
            if (events != null)
                events.FireObjectModified(new FreewayObjectEventContext(((Document)document).Application, parent, (Document)document, changedObject));
        }

        /// <summary>An object was added to the document under the parent.</summary>
        public static void FireObjectAddEvent(object document, object addedObject, object parent)
        {
            FreewayObjectEvents events = EventsOf(document);
            if (events != null)
                events.FireObjectAdded(new FreewayObjectEventContext(((Document)document).Application, parent, (Document)document, addedObject));
        }

        /// <summary>An object was removed from the document (from under the parent).</summary>
        public static void FireObjectRemoveEvent(object document, object removedObject, object parent)
        {
            FreewayObjectEvents events = EventsOf(document);
            if (events != null)
                events.FireObjectRemoved(new FreewayObjectEventContext(((Document)document).Application, parent, (Document)document, removedObject));
        }

        /// <summary>The browser-object events of the document's application (none while it is in none).</summary>
        private static FreewayObjectEvents EventsOf(object document)
        {
            Document doc = document as Document;
            return doc == null || doc.Application == null ? null : doc.Application.EventManager["Freeway-Events-BrowserObject"] as FreewayObjectEvents;
        }
    }
}
