using System;
using System.ComponentModel;
using System.Linq;

namespace Cube.Configurator
{
    /// <summary>
    /// A class that represent settings that can be configured using a config file, or edited using .NET PropertyGrid object. 
    /// </summary>
    /// <remarks>
    /// Example usage.
    /// <example>
    /// class Foo
    /// {
    ///     private ConfigValue&lt;int&gt; _someSetting = Config.Setting("FooSection", "SomeSettingKey", 0);
    ///     
    ///     public ConfigValue&lt;int&gt; SomeSetting 
    ///     {
    ///         get { return _someSetting; }
    ///     }
    ///     
    ///     public void UseConfiguredSetting()
    ///     {
    ///         UseSomeValue(_someSetting.Value);
    ///     }
    /// }
    /// </example>
    /// </remarks>
    public interface IConfig
    {
        /// <summary>
        /// Retrieves a configuration setting from the config file.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        ConfigValue<T> GetSetting<T>(string section, string key, T defaultValue) where T : IConvertible;

        /// <summary>
        /// Resets all editings settings. 
        /// </summary>
        void ResetEdits();

        /// <summary>
        /// Initializes all settings for editing.
        /// </summary>
        void InitEdits();

        /// <summary>
        /// Saves the configuration to file.
        /// </summary>
        void Save();

        /// <summary>
        /// Shows the xml document of the config file.
        /// </summary>
        void ShowXml();
    }

    /// <summary>
    /// Represents a configuration value. 
    /// </summary>
    public interface IConfigValue: IEditableObject
    {
        /// <summary>
        /// Gets and sets the configuration value as a string. 
        /// </summary>
        string ValueString { get; set; }

        /// <summary>
        /// Gets the section of the configuration value.
        /// </summary>
        string Section { get; }

        /// <summary>
        /// Gets the key of the configuration value. 
        /// </summary>
        string Key { get; }

        /// <summary>
        /// Gets whether the value is still the default.
        /// </summary>
        bool IsDefault { get; }

    }

}
