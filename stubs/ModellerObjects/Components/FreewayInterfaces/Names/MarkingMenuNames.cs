// Stand-in for the modeller's interfaces: the names of the marking-menu and context-menu items and
// menus the modeller's parts share (the last-command item's name is the one 054 compares with).
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names
{
    public static class MarkingMenuNames
    {
        public const string CancelItem = "Autodesk.InventorFusion.CancelItem";
        public const string ContextMenuItem = "Autodesk.InventorFusion.ContextMenuItem";
        public const string ContextMenuItemArc = "Autodesk.InventorFusion.ContextMenuItemArc";
        public const string ContextMenuItemCircle = "Autodesk.InventorFusion.ContextMenuItemCircle";
        public const string ContextMenuItemConstructionFeatures = "Autodesk.InventorFusion.ContextMenuItemConstructionFeatures";
        public const string ContextMenuItemDimConstrain = "Autodesk.InventorFusion.ContextMenuItemDimConstrain";
        public const string ContextMenuItemFeatures = "Autodesk.InventorFusion.ContextMenuItemFeatures";
        public const string ContextMenuItemFormEditCmds = "Autodesk.InventorFusion.ContextMenuItemFormEditCmds";
        public const string ContextMenuItemGeomConstraint = "Autodesk.InventorFusion.ContextMenuItemGeomConstraint";
        public const string ContextMenuItemPatterns = "Autodesk.InventorFusion.ContextMenuItemPatterns";
        public const string ContextMenuItemPolygon = "Autodesk.InventorFusion.ContextMenuItemPolygon";
        public const string ContextMenuItemRectangle = "Autodesk.InventorFusion.ContextMenuItemRectangle";
        public const string ContextMenuItemSketch = "Autodesk.InventorFusion.ContextMenuItemSketch";
        public const string ContextMenuItemSurfaceFeatures = "Autodesk.InventorFusion.ContextMenuItemSurfaceFeatures";
        public const string ContextMenuItemWorkAxis = "Autodesk.InventorFusion.ContextMenuItemWorkAxis";
        public const string ContextMenuItemWorkGeometry = "Autodesk.InventorFusion.ContextMenuItemWorkGeometry";
        public const string ContextMenuItemWorkPlane = "Autodesk.InventorFusion.ContextMenuItemWorkPlane";
        public const string ContextMenuItemWorkPoint = "Autodesk.InventorFusion.ContextMenuItemWorkPoint";
        public const string ContextMenuNoSelection = "Autodesk.InventorFusion.ContextMenuNoSelection";
        public const string ContextMenuNoSelectionActiveSketch = "Autodesk.InventorFusion.ContextMenuNoSelectionActiveSketch";
        public const string ContextMenuSelBased = "Autodesk.InventorFusion.ContextMenuSelBased";
        public const string LastCommandItem = "Autodesk.InventorFusion.LastCommandItem";
        public const string SelectItem = "Autodesk.InventorFusion.SelectItem";
        public const string UndoItem = "Autodesk.InventorFusion.UndoItem";
    }
}
