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
    }
}
