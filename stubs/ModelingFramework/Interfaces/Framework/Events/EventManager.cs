// Stand-in for the modelling framework: the application's event sources, by unique identifier.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Framework.Events
{
    public class EventManager
    {
        private readonly Dictionary<string, Events> mEvents = new Dictionary<string, Events>();

        public void Add(Events events)
        {
            mEvents.Add(events.UniqueIdentifier, events);
        }

        public void Remove(Events events)
        {
            mEvents.Remove(events.UniqueIdentifier);
        }

        /// <summary>The source with this identifier, or null.</summary>
        public Events this[string uniqueIdentifier]
        {
            get
            {
                Events events;
                mEvents.TryGetValue(uniqueIdentifier, out events);
                return events;
            }
        }
    }
}
