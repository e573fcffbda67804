// The part of DocTab the XAML compiler generates from DocTab.xaml: the named elements the code uses,
// InitializeComponent and the connector that hooks them and the events up in document order.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Shapes;

namespace JalbeMex.InvAIRLookContent
{
    public partial class DocTab : IComponentConnector
    {
        internal TextBlock _Project;
        internal TextBlock _FilePath;
        internal TextBlock _FileName;
        internal TextBlock _DisplayName;
        internal Grid _this;
        internal Border _border;
        internal Polyline back;
        internal StackPanel _stack;
        internal TextBlock FileNamePart;
        internal TextBlock FileExtPart;
        internal Button close;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/InvAIRLookContent;component/doctab.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: _Project = (TextBlock)target; return;
                case 2: _FilePath = (TextBlock)target; return;
                case 3: _FileName = (TextBlock)target; return;
                case 4: _DisplayName = (TextBlock)target; return;
                case 5: _this = (Grid)target; return;
                case 6: ((MenuItem)target).Click += new RoutedEventHandler(OnMenuClose); return;
                case 7: ((MenuItem)target).Click += new RoutedEventHandler(OnMenuRestore); return;
                case 8: ((MenuItem)target).Click += new RoutedEventHandler(OnMenuMinimize); return;
                case 9: ((MenuItem)target).Click += new RoutedEventHandler(OnMenuMaximize); return;
                case 10: ((MenuItem)target).Click += new RoutedEventHandler(OnMenuSave); return;
                case 11: ((MenuItem)target).Click += new RoutedEventHandler(OnMenuProperty); return;
                case 12:
                    _border = (Border)target;
                    _border.SizeChanged += new SizeChangedEventHandler(OnSize);
                    return;
                case 13: back = (Polyline)target; return;
                case 14: _stack = (StackPanel)target; return;
                case 15: FileNamePart = (TextBlock)target; return;
                case 16: FileExtPart = (TextBlock)target; return;
                case 17:
                    close = (Button)target;
                    close.Click += new RoutedEventHandler(close_click);
                    return;
            }
            _contentLoaded = true;
        }
    }
}
