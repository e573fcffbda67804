// Stand-in for the modelling framework: the property UI handed to IPlugIn.OnCreatePropertiesUI.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IPropertyUI
    {
    }
}
