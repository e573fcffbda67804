// Stand-in for the modelling framework: the application's event sources, by unique identifier, and its document events.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Framework.Events
{
    public class EventManager
    {
        private readonly Dictionary<string, Events> mEvents = new Dictionary<string, Events>();
        private Components.Framework.Events.SelectionEvents mSelectionEvents;

        /// <summary>The selection events of the running application.</summary>
        public Components.Framework.Events.SelectionEvents SelectionEvents
        {
            get
            {
                return mSelectionEvents ?? (mSelectionEvents = new Components.Framework.Events.SelectionEvents(
                    Core.Singletons.Application as Components.Framework.Objects.Application));
            }
        }
        private readonly Autodesk.Catalyst.Components.Framework.Events.DocumentEvents mDocumentEvents = new Autodesk.Catalyst.Components.Framework.Events.DocumentEvents();

        public Autodesk.Catalyst.Components.Framework.Events.DocumentEvents DocumentEvents
        {
            get { return mDocumentEvents; }
        }

        private Components.Framework.Events.MouseEvents mMouseEvents;

        /// <summary>The mouse events of the running application.</summary>
        public Components.Framework.Events.MouseEvents MouseEvents
        {
            get
            {
                return mMouseEvents ?? (mMouseEvents = new Components.Framework.Events.MouseEvents(
                    Core.Singletons.Application as Components.Framework.Objects.Application));
            }
        }

        private Components.Framework.Events.WindowEvents mWindowEvents;

        /// <summary>The window events of the running application.</summary>
        public Components.Framework.Events.WindowEvents WindowEvents
        {
            get
            {
                return mWindowEvents ?? (mWindowEvents = new Components.Framework.Events.WindowEvents(
                    Core.Singletons.Application as Components.Framework.Objects.Application));
            }
        }

        private readonly Autodesk.Catalyst.Components.Framework.Events.InPlaceEditEvents mInPlaceEditEvents = new Autodesk.Catalyst.Components.Framework.Events.InPlaceEditEvents();

        public Autodesk.Catalyst.Components.Framework.Events.InPlaceEditEvents InPlaceEditEvents
        {
            get { return mInPlaceEditEvents; }
        }

        private Components.Framework.Events.KeyboardEvents mKeyboardEvents;

        /// <summary>The keyboard events of the running application.</summary>
        public Components.Framework.Events.KeyboardEvents KeyboardEvents
        {
            get
            {
                return mKeyboardEvents ?? (mKeyboardEvents = new Components.Framework.Events.KeyboardEvents(
                    Core.Singletons.Application as Components.Framework.Objects.Application));
            }
        }

        private Components.Framework.Events.HeadsUpDisplayEvents mHeadsUpDisplayEvents;

        /// <summary>The heads-up display events of the running application.</summary>
        public Components.Framework.Events.HeadsUpDisplayEvents HeadsUpDisplayEvents
        {
            get
            {
                return mHeadsUpDisplayEvents ?? (mHeadsUpDisplayEvents = new Components.Framework.Events.HeadsUpDisplayEvents(
                    Core.Singletons.Application as Components.Framework.Objects.Application));
            }
        }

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
