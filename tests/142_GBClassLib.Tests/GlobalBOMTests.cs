using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using GBClassLib;
using Xunit;

public class GlobalBOMTests
{
    static TreeListBlockSelector View(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            TreeListBlockSelector v = c as TreeListBlockSelector ?? View(c);
            if (v != null) return v;
        }
        return null;
    }

    // Feeds one view the way the host does: columns, then a parent item with one child.
    static GlobalBOM Feed(HostStandIn host)
    {
        GlobalBOM bom = new GlobalBOM(host.Host);
        Assert.Equal(0, bom.createView("Structured", "Arial", 8f, 1));
        bom.beginView(0);
        bom.beginAddingColumns("");
        bom.addColumn("Item", "", "Item", "1", "0");
        bom.addColumn("Part Number", "", "Part Number", "1", "0");
        bom.addColumn("Vendor", "", "Vendor", "", "7");
        bom.endAddingColumns("");
        bom.beginItem("", "Assy", "", "1", true, true);
        bom.addCell("Item", "1", "", System.IntPtr.Zero);
        bom.addCell("Part Number", "A-100", "bomNormal", System.IntPtr.Zero);
        Assert.Equal(0, bom.addCell("NoSuchColumn", "x", "", System.IntPtr.Zero));
        bom.endItem(1, 1, false, false);
        // Children are loaded when the host is asked to expand their parent.
        host.On["ExpandItem"] = args =>
        {
            bom.beginItem("", "Part", "Assy", "1", false, false);
            bom.addCell("Part Number", "P-7", "", System.IntPtr.Zero);
            bom.endItem(2, 0, false, false);
        };
        return bom;
    }

    [Fact]
    public void HostFeed_BuildsView()
    {
        HostStandIn host = new HostStandIn();
        GlobalBOM bom = Feed(host);
        bom.endView("");
        TreeListBlockSelector view = View(bom);
        Assert.Equal(new[] { "Item", "Part Number" }, view.VisibleColumns.Select(c => c.FieldName));
        Assert.Equal("A-100", view.Nodes[0].GetValue(view.Columns["Part Number"]));
        Assert.True(view.Nodes[0].Expanded);
        Assert.Equal("P-7", view.Nodes[0].Nodes[0].GetValue(view.Columns["Part Number"]));
        Assert.Equal("ExpandItem(0,0,False)", host.Calls.Single(c => c.StartsWith("ExpandItem")));
        // Collapsing a row by hand is stored as the item's state.
        view.Nodes[0].Expanded = false;
        Assert.Equal("SetItemState(0,0,1,0)", host.Calls.Last());
    }

    [Fact]
    public void Layout_SavedToXml_RestoresColumnsAndRegistersThem()
    {
        HostStandIn host = new HostStandIn();
        GlobalBOM bom = Feed(host);
        bom.endView("");
        TreeListBlockSelector view = View(bom);
        string file = Path.GetTempFileName();
        int width;
        try
        {
            width = view.Columns["Item"].Width;
            bom.SaveLayoutToXml(0, file);
            view.Columns["Part Number"].VisibleIndex = -1;
            view.Columns["Item"].Width = 5;
            host.Calls.Clear();
            Assert.Equal(1, bom.RestoreLayoutFromXml(0, file));
        }
        finally
        {
            File.Delete(file);
        }
        Assert.Equal(new[] { "Item", "Part Number" }, view.VisibleColumns.Select(c => c.FieldName));
        Assert.Equal(width, view.Columns["Item"].Width);
        Assert.Equal(new[] { "SetStdColumnVisibility(0,Item,0)", "SetStdColumnVisibility(0,Part Number,1)", "AddCustomIPropColumn(Vendor,0,7,0,0)" },
            host.Calls.Where(c => c.StartsWith("Set") || c.StartsWith("AddCustom")));
    }

    static Point Cell(TreeListBlockSelector view, int row, string field)
    {
        Rectangle r = view.ViewInfo.RowsInfo[view.GetNodeByVisibleIndex(row)][view.Columns[field]].Bounds;
        return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
    }

    static void Drag(TreeListBlockSelector view, Point from, Point to)
    {
        view.OnGridMouseDown(view, new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
        view.OnGridMouseMove(view, new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
        view.OnGridMouseUp(view, new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
    }

    [Fact]
    public void BlockSelection_CopiesAndPastesCells_LocalizersTakeHostTexts()
    {
        HostStandIn host = new HostStandIn();
        GlobalBOM bom = Feed(host);
        bom.endView("");
        TreeListBlockSelector view = View(bom);
        bom.Show();
        try
        {
            Assert.Equal("S0", DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active.GetLocalizedString(
                DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnSortAscending));
            Drag(view, Cell(view, 0, "Item"), Cell(view, 1, "Part Number"));
            view.CopyToClipboard();
            Assert.Equal("1\tA-100\r\n\tP-7", Clipboard.GetText());

            Clipboard.SetText("B-200");
            Drag(view, Cell(view, 0, "Part Number"), Cell(view, 0, "Part Number"));
            host.Calls.Clear();
            view.PasteCells();
            Assert.Contains("AddBOMOverride(0,0,Part Number,B-200,0,0)", host.Calls);
        }
        finally
        {
            bom.Close();
        }
        Assert.Equal("Sort Ascending", DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active.GetLocalizedString(
            DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnSortAscending));
    }

    [Fact]
    public void ReplaceAll_InABlockSelectedLeftward_ReplacesInIt()
    {
        HostStandIn host = new HostStandIn();
        GlobalBOM bom = Feed(host);
        bom.endView("");
        TreeListBlockSelector view = View(bom);
        bom.Show();
        try
        {
            Drag(view, Cell(view, 0, "Part Number"), Cell(view, 1, "Item"));
            host.Calls.Clear();
            view.OnReplaceAll("A-", false, "B-");
            Assert.Contains("AddBOMOverride(0,0,Part Number,B-100,0,0)", host.Calls);
        }
        finally
        {
            bom.Close();
        }
    }

    [Fact]
    public void UnitPopup_Cancel_KeepsTheUnitTheCellHad()
    {
        HostStandIn host = new HostStandIn();
        GlobalBOM bom = Feed(host);
        bom.endView("");
        bom.beginUnitCategory("Length");
        bom.addUnit("Inch", "in");
        var edit = (DevExpress.XtraEditors.PopupContainerEdit)bom.bomUnitPopupContainerEdit.CreateEditor();
        edit.EditValue = "Meter (m)";
        bom.Controls.Add(edit);
        bom.Show();
        try
        {
            edit.ShowPopup();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            TreeView units = (TreeView)typeof(GlobalBOM).GetField("bomUnitPopupTree", flags).GetValue(bom);
            units.SelectedNode = units.Nodes[0].Nodes[0];
            typeof(GlobalBOM).GetMethod("bomUnitPopupCancel_Click", flags).Invoke(bom, new object[] { null, EventArgs.Empty });
            Assert.Equal("Meter (m)", edit.EditValue);
        }
        finally
        {
            bom.Close();
        }
    }
}
