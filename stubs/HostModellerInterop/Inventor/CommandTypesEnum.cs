// Stand-in for the host modeller's interop: how a command classifies itself.
namespace Inventor
{
    public enum CommandTypesEnum
    {
        kShapeEditCmdType = 1,
        kFilePropertyEditCmdType = 2,
    }
}
