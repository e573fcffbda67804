// Stand-in for the ribbon library: the info center settings kept in the registry.
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Win32;

namespace Autodesk.Internal.InfoCenter
{
    public class InfoCenterConfiguration : INotifyPropertyChanged
    {
        const string KeyName = @"Software\RibbonControls\InfoCenter";

        readonly ObservableCollection<string> m_rssFeeds = new ObservableCollection<string>();
        readonly ObservableCollection<string> m_searchLocations = new ObservableCollection<string>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The RSS feeds the info center reads, by address.</summary>
        public ObservableCollection<string> RSSFeedCollection { get { return m_rssFeeds; } }

        /// <summary>The locations the info center searches, by name.</summary>
        public ObservableCollection<string> SearchLocationCollection { get { return m_searchLocations; } }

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
