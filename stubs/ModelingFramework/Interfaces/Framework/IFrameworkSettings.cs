// Stand-in for the modelling framework: a plug-in's settings object (IPlugIn.Settings).
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IFrameworkSettings
    {
    }
}
