// Stand-in for the ribbon library: the info center toolbar.
using System;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Internal.InfoCenter
{
    public class InfoToolbar
    {
        readonly ToolBarSource m_source = new ToolBarSource();

        public ToolBarSource Source { get { return m_source; } }
        public bool KeepFocus { get; set; }

        public event EventHandler<InfoToolbarItemEventArgs> InfoToolbarControlClicked;
        public event EventHandler<InfoToolbarItemClickedEventArgs> InfoToolbarButtonClicked;
    }
}
