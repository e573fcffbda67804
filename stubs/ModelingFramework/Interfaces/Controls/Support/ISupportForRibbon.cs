// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForRibbon
    {
        IRibbonPage SelectedPage { get; }
        void SelectPage(IRibbonPage page);
        void AddPage(int index, IRibbonPage page);
        void RemovePage(IRibbonPage page);
        void AddPageCategory(int index, IRibbonPageCategory category);
        void RemovePageCategory(IRibbonPageCategory category);
        double Width { get; }
        double Height { get; }
        double ActiveTabWidth { get; }
        double ActiveTabHeight { get; }
        double ActiveTabMaxWidth { get; set; }
        bool IsTruncated { get; set; }
        bool IsTransparent { get; set; }
        byte AutoHideMode { get; set; }
        void SaveState();
        void LoadState();
    }
}
