// Stand-in for the modeller's interfaces: a command that says which kind of command it is.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Commands.Base
{
    public interface IClassifyCommand
    {
        FreewayInterfaces.CommandType GetCommandType();
    }
}
