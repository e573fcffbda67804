// Stand-in for the host modeller's interop: the host's file options.
namespace Inventor
{
    public class FileOptions
    {
        private readonly ApprenticeServer _server;

        internal FileOptions(ApprenticeServer server)
        {
            _server = server;
        }

        // The host's default design data (styles) folder, inside its install folder.
        public string DesignDataPath
        {
            get { return System.IO.Path.Combine(_server.InstallPath, "Design Data"); }
        }
    }
}
