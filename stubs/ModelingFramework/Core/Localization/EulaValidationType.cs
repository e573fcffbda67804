// Stand-in for the modelling framework: who validates the licence agreement of the application.
namespace Autodesk.Catalyst.Components.Core.Localization
{
    public enum EulaValidationType
    {
        External,
    }
}
