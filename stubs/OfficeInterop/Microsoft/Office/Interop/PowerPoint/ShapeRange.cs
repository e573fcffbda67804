// Stand-in for PowerPoint's automation interop: a set of shapes.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface ShapeRange
    {
        void IncrementRotation(float Increment);
        void IncrementLeft(float Increment);
        void IncrementTop(float Increment);
    }
}
