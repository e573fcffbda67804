/*
 * Declares an empty footer type that is passed to Encoder.Finish.
 */
namespace Autodesk.Catalyst.Components.Video.Objects
{
    public class EncoderFooter
    {
    }
}
