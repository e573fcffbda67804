// Stand-in for the modelling framework: base of a plug-in's settings object, kept per user as XML
// (Core.Utility.Settings); a setting is read or written by the name of its public property.
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class FrameworkSettings : IFrameworkSettings
    {
        public abstract string UniqueIdentifier { get; }

        /// <summary>The public property of that name; null (and nothing written) for another name.</summary>
        public object this[string settingName]
        {
            get
            {
                System.Reflection.PropertyInfo property = GetType().GetProperty(settingName);
                return property == null ? null : property.GetValue(this, null);
            }
            set
            {
                System.Reflection.PropertyInfo property = GetType().GetProperty(settingName);
                if (property != null && property.CanWrite)
                    property.SetValue(this, value, null);
            }
        }
    }
}
