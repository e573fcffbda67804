// Stand-in for the ribbon library: the info center settings kept in the registry.
using Microsoft.Win32;

namespace Autodesk.Internal.InfoCenter
{
    public class InfoCenterConfiguration
    {
        const string KeyName = @"Software\RibbonControls\InfoCenter";

        public bool IsEnabledDidYouKnowBalloons { get; set; }

        public void SaveToRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue("IsEnabledDidYouKnowBalloons", IsEnabledDidYouKnowBalloons ? 1 : 0);
            }
        }
    }
}
