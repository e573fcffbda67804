// Stand-in for the host modeller's interop: a drawing document.
namespace Inventor
{
    public class DrawingDocument : _DrawingDocument
    {
    }
}
