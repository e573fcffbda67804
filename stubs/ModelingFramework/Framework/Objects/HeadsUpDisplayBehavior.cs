// Stand-in for the modelling framework: what a heads-up display does while it is shown (Begin when it
// is shown, End when it is hidden).
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class HeadsUpDisplayBehavior
    {
        protected HeadsUpDisplayBehavior(HeadsUpDisplay headsUpDisplay)
        {
            HeadsUpDisplay = headsUpDisplay;
        }

        public HeadsUpDisplay HeadsUpDisplay { get; private set; }

        public virtual void Begin()
        {
        }

        public virtual void End()
        {
        }
    }
}
