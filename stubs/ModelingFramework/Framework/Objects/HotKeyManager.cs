// Stand-in for the modelling framework: the keys the application's commands are started with
// ("Control+Z" form). The stand-in host assigns no keys, so a command has none.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HotKeyManager
    {
        /// <summary>The key of the command, or an empty string.</summary>
        public string GetHotkey(string commandIdentifier)
        {
            return string.Empty;
        }
    }
}
