/*
 * Declares the contract an options panel meets so a publish dialog can show it, read and check its
 * values, and keep them between sessions.
 */
using System.Windows.Forms;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects
{
    public interface IOptionPanel
    {
        Control Control { get; }
        void UpdateOptions(PublishOptions options);
        bool ValidateOptions();
        void RevertInvalidOptions();
        void SaveSettings(CachedSettings settings);
        void LoadSettings(CachedSettings settings);
        void ShowPanel();
    }
}
