// Stand-in for the modelling framework: named priorities for EventHandlerPriorityAttribute (higher first).
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public static class EventHandlerPriorities
    {
        public const byte Low = 64;
        public const byte Normal = 128;
        public const byte High = 192;
    }
}
