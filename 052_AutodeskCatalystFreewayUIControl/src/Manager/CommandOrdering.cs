using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Properties;
using MarkingMenuNames = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.MarkingMenuNames;
using FreewayCommands = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands;
using CommandNames = Autodesk.Catalyst.Components.Interfaces.Names.Commands;

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager
{
    /// <summary>
    /// The ordering table of the context menu: which group each command belongs to (in menu
    /// order), the order of the groups in each mode, the sub-groups a group gathers, and the
    /// preset menus shown when nothing is selected.
    /// </summary>
    public static class CommandOrdering
    {
        public enum CmdGroupEnum
        {
            None,
            Main,
            SolidFeaturesGrp,
            SurfaceFeaturesGrp,
            FormEditCmdsGrp,
            ConstructionFeatures,
            WorkPlane,
            WorkAxis,
            WorkPoint,
            DimConstrain,
            GeomConstraint,
            Other,
        }

        private static readonly Dictionary<string, CmdGroupEnum> sOrderedList = new Dictionary<string, CmdGroupEnum>
        {
            { CommandNames.CommandViewHome, CmdGroupEnum.Main },
            { CommandNames.CommandZoomFit, CmdGroupEnum.Main },
            { FreewayCommands.BoxCommand, CmdGroupEnum.SolidFeaturesGrp },
            { FreewayCommands.CylinderCommand, CmdGroupEnum.SolidFeaturesGrp },
            { FreewayCommands.SphereCommand, CmdGroupEnum.SolidFeaturesGrp },
            { FreewayCommands.TorusCommand, CmdGroupEnum.SolidFeaturesGrp },
        };

        /// <summary>Command id to its group; the keys are in menu order.</summary>
        public static Dictionary<string, CmdGroupEnum> OrderedList
        {
            get { return sOrderedList; }
        }

        /// <summary>The groups in the order they appear, for modelling or sketching.</summary>
        public static List<CmdGroupEnum> GetGroupOrdering(ModeEnum mode)
        {
            if (mode == ModeEnum.Sketching)
                return new List<CmdGroupEnum> { CmdGroupEnum.Main, CmdGroupEnum.DimConstrain, CmdGroupEnum.Other };
            return new List<CmdGroupEnum> { CmdGroupEnum.Main, CmdGroupEnum.SolidFeaturesGrp, CmdGroupEnum.SurfaceFeaturesGrp,
                CmdGroupEnum.FormEditCmdsGrp, CmdGroupEnum.ConstructionFeatures, CmdGroupEnum.Other };
        }

        /// <summary>The sub-groups whose items a group gathers, or null.</summary>
        public static List<CmdGroupEnum> GetSubGroupOrdering(CmdGroupEnum group)
        {
            if (group == CmdGroupEnum.ConstructionFeatures)
                return new List<CmdGroupEnum> { CmdGroupEnum.WorkPlane, CmdGroupEnum.WorkAxis, CmdGroupEnum.WorkPoint };
            if (group == CmdGroupEnum.DimConstrain)
                return new List<CmdGroupEnum> { CmdGroupEnum.GeomConstraint };
            return null;
        }

        /// <summary>The id of the group's submenu (its label comes from Statics.GetItemLabel).</summary>
        public static string GetCmdGroupName(CmdGroupEnum group)
        {
            switch (group)
            {
                case CmdGroupEnum.Main: return MarkingMenuNames.ContextMenuItemSketch;
                case CmdGroupEnum.SolidFeaturesGrp: return MarkingMenuNames.ContextMenuItemFeatures;
                case CmdGroupEnum.SurfaceFeaturesGrp: return MarkingMenuNames.ContextMenuItemSurfaceFeatures;
                case CmdGroupEnum.FormEditCmdsGrp: return MarkingMenuNames.ContextMenuItemFormEditCmds;
                case CmdGroupEnum.ConstructionFeatures: return MarkingMenuNames.ContextMenuItemConstructionFeatures;
                case CmdGroupEnum.WorkPlane: return MarkingMenuNames.ContextMenuItemWorkPlane;
                case CmdGroupEnum.WorkAxis: return MarkingMenuNames.ContextMenuItemWorkAxis;
                case CmdGroupEnum.WorkPoint: return MarkingMenuNames.ContextMenuItemWorkPoint;
                case CmdGroupEnum.DimConstrain: return MarkingMenuNames.ContextMenuItemDimConstrain;
                case CmdGroupEnum.GeomConstraint: return MarkingMenuNames.ContextMenuItemGeomConstraint;
                case CmdGroupEnum.Other: return ContextMenuRes.IDS_Label_Other;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The preset menu shown with nothing selected (id: ContextMenuNoSelection or
        /// ContextMenuNoSelectionActiveSketch); defaultIndex is the entry to highlight, -1 for none.
        /// </summary>
        public static List<CtxMenuInfo> GetNoSelectionMenu(string id, out int defaultIndex)
        {
            List<CtxMenuInfo> menu = new List<CtxMenuInfo>();
            defaultIndex = -1;
            if (id == MarkingMenuNames.ContextMenuNoSelectionActiveSketch)
            {
                menu.Add(new CtxMenuDropDownItemInfo(MarkingMenuNames.ContextMenuItemCircle));
                menu.Add(new CtxMenuDropDownItemInfo(MarkingMenuNames.ContextMenuItemRectangle));
                menu.Add(new CtxMenuDropDownItemInfo(MarkingMenuNames.ContextMenuItemDimConstrain));
                menu.Add(new CtxMenuSeparatorInfo("Separator"));
                menu.Add(new CtxMenuCmdInfo(CommandNames.CommandViewHome));
            }
            else if (id == MarkingMenuNames.ContextMenuNoSelection)
            {
                menu.Add(new CtxMenuCmdInfo(CommandNames.CommandViewHome));
                defaultIndex = 0;
                menu.Add(new CtxMenuSeparatorInfo("Separator"));
                menu.Add(new CtxMenuDropDownItemInfo(MarkingMenuNames.ContextMenuItemSketch));
                menu.Add(new CtxMenuDropDownItemInfo(MarkingMenuNames.ContextMenuItemFeatures));
                menu.Add(new CtxMenuDropDownItemInfo(MarkingMenuNames.ContextMenuItemPatterns));
                menu.Add(new CtxMenuDropDownItemInfo(MarkingMenuNames.ContextMenuItemConstructionFeatures));
            }
            return menu;
        }

        /// <summary>The constraint entries (one per constraint offered in the menu's constraint buttons).</summary>
        public static List<CtxMenuInfo> GetConstraintsMenu(string id)
        {
            List<CtxMenuInfo> menu = new List<CtxMenuInfo>();
            foreach (string key in SketchGeomConstraint.gRibbonBtnsDictForConstraints.Keys)
                menu.Add(new CtxMenuCmdInfo(key));
            return menu;
        }

        /// <summary>
        /// The offered commands the table does not place in a group, then the delete command when
        /// it is offered; separators are left out.
        /// </summary>
        public static List<CtxMenuInfo> GetOtherItemsMenu(PathedObjectSet selSet, List<CtxMenuInfo> inpList, ModeEnum mode)
        {
            List<CtxMenuInfo> other = new List<CtxMenuInfo>();
            CtxMenuInfo delete = null;
            foreach (CtxMenuInfo item in inpList)
            {
                if (item == null || item is CtxMenuSeparatorInfo)
                    continue;
                if (item.mId == FreewayCommands.DeleteCommand)
                    delete = item;
                else if (!(item is CtxMenuDropDownItemInfo) && !sOrderedList.ContainsKey(item.mId))
                    other.Add(item);
            }
            if (delete != null)
                other.Add(delete);
            return other;
        }

        /// <summary>
        /// The command to put first for this selection; none is known for any selection (no table
        /// of defaults by selected type is here), so the caller promotes the
        /// first command offered.
        /// </summary>
        public static string GetDefaultCommandId(PathedObjectSet selSet)
        {
            return string.Empty;
        }
    }
}
