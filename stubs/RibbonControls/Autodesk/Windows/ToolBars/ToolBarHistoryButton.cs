// Stand-in for the ribbon library: the undo or redo button of a toolbar, with its history list.

namespace Autodesk.Windows.ToolBars
{
    public class ToolBarHistoryButton : RibbonSplitButton
    {
    }
}
