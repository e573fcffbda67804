// Stand-in for the modelling framework: the order in which an event's handler is called (higher first).
using System;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    [AttributeUsage(AttributeTargets.Method)]
    public class EventHandlerPriorityAttribute : Attribute
    {
        public EventHandlerPriorityAttribute(byte priority)
        {
            Priority = priority;
        }

        public byte Priority { get; private set; }
    }
}
