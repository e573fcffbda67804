// The part of BalloonsDictionary the XAML compiler generates from its XAML, the balloon resources at
// Resources/Balloon/Balloons.xaml, which the part does not carry: InitializeComponent.
using System;
using System.Windows;

namespace JalbeMex.InvAIRLookContent
{
    public partial class BalloonsDictionary
    {
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/InvAIRLookContent;component/resources/balloon/balloons.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }
    }
}
