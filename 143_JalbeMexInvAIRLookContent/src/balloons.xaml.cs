/*
 * Code-behind for the balloon resource dictionary. The constructor loads its XAML, and the
 * auto-save balloon's click handler runs the host's AppFileSaveCmd through
 * ContentUtil.RibbonMessageHandler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using JalbeMex.InvAIRLookContent;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// Interaction logic for Balloons.xaml
    /// </summary>
    public partial class BalloonsDictionary : ResourceDictionary
    {
        public BalloonsDictionary()
        {
            InitializeComponent();
        }

        private void AutoSaveBalloonClicked(object sender, RoutedEventArgs e)
        {
            ContentUtil.RibbonMessageHandler.ExecuteCommand("AppFileSaveCmd");
        }
    }
}
