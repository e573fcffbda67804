// Stand-in for the framework host's user interface: the ribbon's support behind the main window's
// plain menu. The ribbon model keeps its pages; the host keeps which page is selected and the ribbon's
// flags, and draws no ribbon (its size is zero).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class MainWindowRibbon : ISupportForRibbon
    {
        public IRibbonPage SelectedPage { get; private set; }

        public void SelectPage(IRibbonPage page)
        {
            SelectedPage = page;
        }

        public void AddPage(int index, IRibbonPage page)
        {
        }

        public void RemovePage(IRibbonPage page)
        {
            if (SelectedPage == page)
                SelectedPage = null;
        }

        public void AddPageCategory(int index, IRibbonPageCategory category)
        {
        }

        public void RemovePageCategory(IRibbonPageCategory category)
        {
        }

        public double Width
        {
            get { return 0; }
        }

        public double Height
        {
            get { return 0; }
        }

        public double ActiveTabWidth
        {
            get { return 0; }
        }

        public double ActiveTabHeight
        {
            get { return 0; }
        }

        public double ActiveTabMaxWidth { get; set; }

        public bool IsTruncated { get; set; }

        public bool IsTransparent { get; set; }

        public byte AutoHideMode { get; set; }

        public void SaveState()
        {
        }

        public void LoadState()
        {
        }
    }
}
