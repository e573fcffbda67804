// Stand-in for the modelling framework: a plug-in's settings object (IPlugIn.Settings).
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IFrameworkSettings
    {
        /// <summary>The name the settings are kept under.</summary>
        string UniqueIdentifier { get; }

        /// <summary>A setting by name.</summary>
        object this[string settingName] { get; set; }
    }
}
