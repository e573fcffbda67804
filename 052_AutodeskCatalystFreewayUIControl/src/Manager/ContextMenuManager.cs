using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Freeway.FreewayResources.Utility;


namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager
{
    /// <summary>
    /// It Denote Mode in which CME should appear. Sketching / Modeling
    /// </summary>
    public enum ModeEnum
    {
        Modeling,
        Sketching
    }

    /// <summary>
    /// Pairs a group of ribbon controls with the index of the default choice among them.
    /// </summary>
    struct RibControlItemsStruct
    {
        public RibbonControls mRibbonControls;
        public int mDefaultIndex;    
    }
}
