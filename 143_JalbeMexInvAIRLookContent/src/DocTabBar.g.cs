// The part of DocTabBar the XAML compiler generates from DocTabBar.xaml: the named elements the code
// uses, InitializeComponent and the connector that hooks them and the events up in document order.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace JalbeMex.InvAIRLookContent
{
    public partial class DocTabBar : IComponentConnector
    {
        internal Grid theGrid;
        internal Grid _this;
        internal ColumnDefinition TabGrid;
        internal Button List;
        internal StackPanel Tabs;
        internal Button ScrollLeft;
        internal Button ScrollRight;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/InvAIRLookContent;component/doctabbar.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: theGrid = (Grid)target; return;
                case 2:
                    _this = (Grid)target;
                    _this.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
                    return;
                case 3: TabGrid = (ColumnDefinition)target; return;
                case 4: ((Button)target).Click += new RoutedEventHandler(cascade_click); return;
                case 5: ((Button)target).Click += new RoutedEventHandler(tile_click); return;
                case 6:
                    List = (Button)target;
                    List.Click += new RoutedEventHandler(list_click);
                    return;
                case 7: Tabs = (StackPanel)target; return;
                case 8:
                    ScrollLeft = (Button)target;
                    ScrollLeft.Click += new RoutedEventHandler(left_click);
                    return;
                case 9:
                    ScrollRight = (Button)target;
                    ScrollRight.Click += new RoutedEventHandler(right_click);
                    return;
            }
            _contentLoaded = true;
        }
    }
}
