// Stand-in for the VBA extensibility interop the host hands out: a VBA project and its file.
namespace VBIDE
{
    public class VBProject
    {
        public VBProject(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
