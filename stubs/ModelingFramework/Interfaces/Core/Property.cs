// Stand-in for the modelling framework: one named property: its value, an override and how it is shown.
namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class Property
    {
        public Property(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }

        public object OriginalValue { get; set; }

        public object OverrideValue { get; set; }

        public string DisplayName { get; set; }

        public bool AllowPublish { get; set; }
    }
}
