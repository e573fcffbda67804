// The part of InventorPage the XAML compiler generates from inventorpage.xaml: the ribbon panel field,
// InitializeComponent and the connector that hooks the panel up.
using System;
using System.Windows;
using System.Windows.Markup;
using JalbeMex.InvAIRLookContent;

namespace InventorApp
{
    public partial class InventorPage : IComponentConnector
    {
        internal MultipleRibbonsPanel m_ribbonPanel;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/WpfAppPage;component/inventorapp/inventorpage.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        void IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 1)
            {
                m_ribbonPanel = (MultipleRibbonsPanel)target;
                return;
            }
            _contentLoaded = true;
        }
    }
}
