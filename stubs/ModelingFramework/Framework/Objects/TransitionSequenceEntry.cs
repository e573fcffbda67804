// Stand-in for the modelling framework: a storyboard entry moving to the next snapshot.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class TransitionSequenceEntry
    {
        public Transition Transition { get; set; }
    }
}
