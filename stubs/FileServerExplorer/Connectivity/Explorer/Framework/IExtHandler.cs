// Stand-in for the file server explorer's framework: a file type's extension, asked for the handler of an explorer command.
namespace Connectivity.Explorer.Framework
{
    public interface IExtHandler
    {
        // The handler of a command ("document.batchplot", "document.rename", ...) for a file, or null.
        object GetCommandHandler(string command, string filename, string fileClass);
        object GetDefaultCommandHandler(string command);
    }
}
