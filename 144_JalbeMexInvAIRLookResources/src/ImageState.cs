/*
 * Names two image states: Normal is 0 and Pressed is 1.
 */
namespace JalbeMex.InvAIRLookResources
{
    public enum ImageState
    {
        Normal,
        Pressed
    }
}
