// The part of RibbonCustomizeDlg the XAML compiler generates from CustomizeDlg.xaml: the named elements
// the code uses, InitializeComponent and the connectors that hook them and the events up in document
// order.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;

namespace JalbeMex.InvAIRLookContent
{
    public partial class RibbonCustomizeDlg : IComponentConnector, IStyleConnector
    {
        internal ComboBox m_CommandFilterCombo;
        internal ListView m_CommandsListView;
        internal ComboBox m_TabFilterCombo;
        internal ListView m_UserCommandsListView;
        internal Button m_MoveCommandUpButton;
        internal Button m_MoveCommandDownButton;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/InvAIRLookContent;component/customizedlg.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: return;
                case 3:
                    ((CommandBinding)target).CanExecute += new CanExecuteRoutedEventHandler(HelpCanExecute);
                    ((CommandBinding)target).Executed += new ExecutedRoutedEventHandler(OnHelp);
                    return;
                case 4:
                    m_CommandFilterCombo = (ComboBox)target;
                    m_CommandFilterCombo.SelectionChanged += new SelectionChangedEventHandler(OnFilterChanged);
                    return;
                case 5:
                    m_CommandsListView = (ListView)target;
                    m_CommandsListView.SizeChanged += new SizeChangedEventHandler(ListViewSizeChanged);
                    m_CommandsListView.MouseDoubleClick += new MouseButtonEventHandler(OnMouseDoubleClickCommandsList);
                    return;
                case 6: ((Button)target).Click += new RoutedEventHandler(OnAddCommand); return;
                case 7: ((Button)target).Click += new RoutedEventHandler(OnRemoveCommand); return;
                case 8:
                    m_TabFilterCombo = (ComboBox)target;
                    m_TabFilterCombo.SelectionChanged += new SelectionChangedEventHandler(OnRibbonTabItemChanged);
                    return;
                case 9:
                    m_UserCommandsListView = (ListView)target;
                    m_UserCommandsListView.SelectionChanged += new SelectionChangedEventHandler(OnUserCommandsListSelectionChanged);
                    m_UserCommandsListView.SizeChanged += new SizeChangedEventHandler(ListViewSizeChanged);
                    m_UserCommandsListView.MouseDoubleClick += new MouseButtonEventHandler(OnMouseDoubleClickUserCommandsList);
                    return;
                case 10:
                    m_MoveCommandUpButton = (Button)target;
                    m_MoveCommandUpButton.Click += new RoutedEventHandler(OnMoveCommandUp);
                    return;
                case 11:
                    m_MoveCommandDownButton = (Button)target;
                    m_MoveCommandDownButton.Click += new RoutedEventHandler(OnMoveCommandDown);
                    return;
            }
            _contentLoaded = true;
        }

        void IStyleConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 2)
                ((Style)target).Setters.Add(new EventSetter(ButtonBase.ClickEvent, new RoutedEventHandler(CheckBox_Click)));
        }
    }
}
