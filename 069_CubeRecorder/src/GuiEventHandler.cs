using System.Windows.Automation;

namespace Cube.Recorder
{
    /// <summary>
    /// This class defines the base event handling class for
    /// events which are fired by UI Automation
    /// </summary>
    public abstract class GuiEventHandler  
    {
        public static bool ShowDebugInfo = true;

        /// <summary>
        /// The scope for which this handler should fire.  It is passed to UI Automation when the handler is registered.
        /// </summary>
        /// <value>Any TreeScope</value>
        public TreeScope Scope { get; set; }


        /// <summary>
        /// The PatternID or EventI that should be used to match in a AutomationPattern or PropertyPattern.
        /// </summary>
        public int PatternId { get; set; }

        public string PatternName { get; set; }

        /// <summary>
        /// Used for internal registration from the Automation engine.  This registers a UI Automation event Handler with its
        /// element as well.
        /// </summary>
        public abstract void RegisterEvent(AutomationElement element, bool unregister);
    }
}
