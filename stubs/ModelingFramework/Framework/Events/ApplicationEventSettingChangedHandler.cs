// Stand-in for the modelling framework: a handler of the application's settings-changed event.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void ApplicationEventSettingChangedHandler(ApplicationEventSettingsContext context);
}
