// Stand-in for the host modeller's interop: the context the host hands a command.
namespace Inventor
{
    public class NameValueMap
    {
    }
}
