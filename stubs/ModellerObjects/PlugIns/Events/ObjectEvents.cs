// Stand-in for the modeller's object events: tells whoever listens (the browser, the views) that an
// object of a document changed.
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public static class ObjectEvents
    {
        public delegate void ObjectEventHandler(object document, object changedObject, object parent);

        public static event ObjectEventHandler OnObjectModified;

        public static void FireObjectModifiedEvent(object document, object changedObject, object parent)
        {
            ObjectEventHandler handler = OnObjectModified;
            if (handler != null)
                handler(document, changedObject, parent);
        }

        public static event ObjectEventHandler OnObjectAdd;

        public static event ObjectEventHandler OnObjectRemove;

        /// <summary>An object was added to the document under the parent.</summary>
        public static void FireObjectAddEvent(object document, object addedObject, object parent)
        {
            ObjectEventHandler handler = OnObjectAdd;
            if (handler != null)
                handler(document, addedObject, parent);
        }

        /// <summary>An object was removed from the document (from under the parent).</summary>
        public static void FireObjectRemoveEvent(object document, object removedObject, object parent)
        {
            ObjectEventHandler handler = OnObjectRemove;
            if (handler != null)
                handler(document, removedObject, parent);
        }
    }
}
