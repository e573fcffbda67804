// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForQuickAccessToolBar : ISupportForControl
    {
        void SetStandardCommand(QuickAccessStandardCommands commandId, IRibbonControlButtonHandler handler);
        void AddStandardItem(IRibbonControl item);
        void InsertStandardItem(int index, IRibbonControl item);
        void InsertStandardItem(QuickAccessStandardCommands commandId, IRibbonControl item);
        void RemoveStandardItem(IRibbonControl item);
        void RemoveStandardItemAt(int index);
        void SetStandardItemTooltip(QuickAccessStandardCommands commandId, IToolTip toolTip);
        IToolTip GetStandardItemTooltip(QuickAccessStandardCommands commandId);
        void UpdateUI();
    }
}
