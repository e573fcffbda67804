/*
 * Describes a button that may toggle, with separate image names for its on, off and mixed states.
 */
namespace JalbeMex.InvAIRLookResources
{
    public interface IInvToggleButton
    {
        bool IsToggle { get;}
        string OnImage { get;}
        string OffImage { get;}
        string MixedImage { get;}
    }
}
