using System.Windows.Automation;
using Cube.Logger;

namespace Cube.Recorder
{
    /// <summary>
    /// This class defines the event handling class for
    /// PropertyCHangedEvents which are fired by UI Automation
    /// </summary>
    public class PropertyEventHandler : GuiEventHandler
    {
        /// <summary>
        /// The property handler that should be called to do work based on a UI event for the properties of interest.    
        /// </summary>
        /// <returns>
        /// <see cref="AutomationPropertyChangedEventHandler"/>
        /// </returns>
        public AutomationPropertyChangedEventHandler PropertyHandler
        {
            get
            {
                if (HiddenHandler == null) return null;
                return new AutomationPropertyChangedEventHandler(BaseHandler);
            }
            set
            {
                HiddenHandler = value;
            }
        }


        private AutomationPropertyChangedEventHandler HiddenHandler { get; set; }

        public AutomationProperty Property { get; set; }

        private void BaseHandler(object sender, AutomationPropertyChangedEventArgs e)
        {
            if (ShowDebugInfo)
            {
                var element = sender as AutomationElement;
                if (element != null)
                {
                    string disp = ((string.IsNullOrEmpty(element.Current.AutomationId)) ?
                                                "No AID" : element.Current.AutomationId)
                                                + " : " + element.Current.ControlType.LocalizedControlType;

                    RunTimeOutput.Log(InfoType.Info, "FIRING Automation Event: " + disp + "............................");
                }
            }

            if (HiddenHandler != null)
            {
                HiddenHandler(sender, e);
            }
        }

        /// <summary>
        /// Registers the event for the point in the tree that is deemed the most important root for subtree searches
        /// for the UI Automation event.  If the PropertyHandler is null, no action is taken.
        /// </summary>
        /// <param name="element">
        /// Element on the to-level UI Automation tree that corresponds to the scope of the event.
        /// </param>
        public override void RegisterEvent(AutomationElement element, bool unregister)
        {
            if (PropertyHandler == null)
                return;
            if (Property == null)
                return;
            Automation.RemoveAutomationPropertyChangedEventHandler(element, PropertyHandler);

            var props = new [] {Property};
            if (!unregister)
            {
                Automation.AddAutomationPropertyChangedEventHandler(element, Scope, PropertyHandler, props);
            }

            if (!ShowDebugInfo) return;

            string disp = ((string.IsNullOrEmpty(element.Current.AutomationId)) ? 
                                        "No AID":element.Current.AutomationId)
                                        + " : " + element.Current.ControlType.LocalizedControlType;
            RunTimeOutput.Log(InfoType.Info, "Reg. Automation Event: " + disp + "............................");
        }


    }
}
