// Stand-in for the modelling framework: the heads-up displays shown over a window; a display taken off
// the window (hidden) is reported to the application's heads-up display events.
using System.Collections.ObjectModel;
using Autodesk.Catalyst.Components.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HeadsUpDisplays : Collection<HeadsUpDisplay>
    {
        protected override void RemoveItem(int index)
        {
            HeadsUpDisplay headsUpDisplay = this[index];
            base.RemoveItem(index);
            headsUpDisplay.Application.EventManager.HeadsUpDisplayEvents.FireHeadsUpDisplayRemoved(
                new HeadsUpDisplayEventContext(headsUpDisplay.Application) { HeadsUpDisplay = headsUpDisplay });
        }
    }
}
