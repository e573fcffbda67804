// Stand-in for the modelling framework: several behaviours of one heads-up display, begun in the order
// they were added and ended in reverse.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HeadsUpDisplayCompositeBehavior : HeadsUpDisplayBehavior
    {
        private readonly List<HeadsUpDisplayBehavior> mBehaviors = new List<HeadsUpDisplayBehavior>();

        public HeadsUpDisplayCompositeBehavior(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        public void AddBehavior(HeadsUpDisplayBehavior behavior)
        {
            mBehaviors.Add(behavior);
        }

        public override void Begin()
        {
            foreach (HeadsUpDisplayBehavior behavior in mBehaviors)
                behavior.Begin();
        }

        public override void End()
        {
            for (int i = mBehaviors.Count - 1; i >= 0; i--)
                mBehaviors[i].End();
        }
    }
}
