// Stand-in for the modelling framework: the message that closes (hides) a heads-up display.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Framework.Messages
{
    public class CloseHeadsUpDisplay : Message
    {
        private readonly HeadsUpDisplay mHeadsUpDisplay;

        public CloseHeadsUpDisplay(HeadsUpDisplay headsUpDisplay)
        {
            mHeadsUpDisplay = headsUpDisplay;
        }

        public override void Execute()
        {
            mHeadsUpDisplay.Hide();
        }
    }
}
