// Stand-in for the host modeller's interop: the kinds of command bars.
namespace Inventor
{
    public enum CommandBarTypeEnum
    {
        kCustomCommandBarType,
    }
}
