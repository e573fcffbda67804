// Stand-in for the drafting host's UI bindings: bindable system variables.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public class UIBindings
    {
        public SystemVariables SystemVariables { get; } = new SystemVariables();
    }
}
