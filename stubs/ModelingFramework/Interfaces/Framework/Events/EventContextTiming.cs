// Stand-in for the modelling framework: when, relative to what it reports, an event is fired.
namespace Autodesk.Catalyst.Components.Interfaces.Framework.Events
{
    public enum EventContextTiming
    {
        Before,
        After,
        Immediate,
        Pre = Before,
        Post = After,
        Precondition = Before,
        Postcondition = After,
        TimingDuringEvent = Immediate,
        END = After,
        PostTimed = After,
        AfterFiring = After,
        eAfter = After,
        /// <summary>After the document was written to its file.</summary>
        Saved,
        PostCancelable = After,
    }
}
