// Stand-in for the file server client's request framework: the start/stop hooks of a request library.
namespace Connectivity.Request.Runtime
{
    public interface IRequestLibrary
    {
        void RequestRuntimeStart();
        void RequestRuntimeStop();
    }
}
