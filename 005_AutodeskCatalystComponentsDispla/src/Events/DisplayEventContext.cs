/*
 * Event context that carries a timing stage; it starts at Instant when created and is changed only
 * by callers inside this assembly.
 */
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Display.Events
{
    /// <summary>
    /// Base class for contexts used when dispatching display events.
    /// </summary>
    public class DisplayEventContext
    {
        #region Constructors

        public DisplayEventContext()
        {
            mTime = EventTiming.Instant;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The time
        /// </summary>
        public EventTiming Time { get { return mTime; } }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Overwrites the stage with no ordering check, so an earlier stage can be set again after
        /// a later one.
        /// </summary>
        internal void AdvanceTiming(EventTiming time)
        {
            mTime = time;
        }

        /// <summary>
        /// The parameterless form jumps straight to RenderEnd.
        /// </summary>
        internal void AdvanceTiming()
        {
            AdvanceTiming(EventTiming.RenderEnd);
        }
        #endregion

        #region Member Variables

        EventTiming mTime;

        #endregion
    }
}
