// Stand-in for the host modeller's interop: a drawing opened through the Apprentice server.
namespace Inventor
{
    public class ApprenticeServerDrawingDocument : ApprenticeServerDocument
    {
        // The stand-in's files carry no preview picture.
        public stdole.IPictureDisp Thumbnail { get { return null; } }
    }
}
