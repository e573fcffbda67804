/*
 * Wraps a caller's UI Automation event handler so a debug log line can be written before it runs.
 * The EventHandler getter hands out the BaseEvent wrapper, and RegisterEvent attaches it to an
 * element using the inherited EventType, Scope and ShowDebugInfo settings.
 */
using System;
using System.Windows.Automation;

namespace Cube.Recorder
{
  public class ElementEventHandler : GuiEventHandler
  {
    public AutomationEventHandler EventHandler
    {
      get
      {
        // Yields null when the wrapper would do nothing, with no handler set and debug logging
        // off, so RegisterEvent attaches nothing.
        if (HiddenHandler == null && !ShowDebugInfo) return null;
        return BaseEvent;
      }
      set
      {
        this.HiddenHandler = value;
      }
    }

    private AutomationEventHandler HiddenHandler { get; set; }
    public AutomationEvent EventType { get; set; }

    void BaseEvent(object src, AutomationEventArgs e)
    {
      if (ShowDebugInfo)
      {
        AutomationElement element = src as AutomationElement;
        if (element != null)
        {
          string id = element.Current.AutomationId;
          // An element with no AutomationId and a button control type logs as "No AID : button".
          id = (string.IsNullOrEmpty(id) ? "No AID" : id) + " : " + element.Current.ControlType.LocalizedControlType;
          Cube.Logger.RunTimeOutput.Log(Cube.Logger.InfoType.Debug, "FIRING Automation Event: " + id + "............................");
        }
      }
      if (HiddenHandler != null)
        HiddenHandler(src, e);
    }

    public override void RegisterEvent(AutomationElement element, bool unregister)
    {
      if (EventHandler == null) return;
      // The handler is always removed first, so a call with unregister true only detaches it, and
      // one with unregister false detaches it and then attaches it again.
      Automation.RemoveAutomationEventHandler(EventType, element, EventHandler);
      if (!unregister)
        Automation.AddAutomationEventHandler(EventType, element, Scope, EventHandler);
      if (!ShowDebugInfo) return;
      string id = element.Current.AutomationId;
      id = (string.IsNullOrEmpty(id) ? "No AID" : id) + " : " + element.Current.ControlType.LocalizedControlType;
      Cube.Logger.RunTimeOutput.Log(Cube.Logger.InfoType.Debug, "Reg. Automation Event: " + id + "............................");
    }
  }
}
