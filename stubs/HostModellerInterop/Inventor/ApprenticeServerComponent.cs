// Stand-in for the host modeller's interop: the creatable Apprentice server object.
namespace Inventor
{
    public class ApprenticeServerComponent : ApprenticeServer
    {
    }
}
