// Stand-in for the file server client's request framework: the context handed to every extension handler call.
namespace Connectivity.Request.Runtime
{
    public class RequestContext
    {
    }
}
