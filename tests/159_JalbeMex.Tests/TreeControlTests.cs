using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CustomTreeListLib;
using Xunit;

// TreeControlDotNET is internal (the native host creates it): it is made and driven through reflection,
// the way the host calls it.
public class TreeControlTests : ITreeListMessage
{
    public string LoadResourceString(uint resID) { return "S" + resID; }

    readonly Control tree;

    public TreeControlTests()
    {
        tree = (Control)Activator.CreateInstance(typeof(ITreeControlDotNET).Assembly.GetType("CustomTreeListLib.TreeControlDotNET", true),
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
    }

    object Call(string name, params object[] args)
    {
        MethodInfo method = tree.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length == args.Length);
        return method.Invoke(tree, args);
    }

    // Two columns, a root "a,1" and its child "b,2", as the host adds them.
    int[] Fill()
    {
        Call("AddColumn", "Name", "Name", "Name", true, false, null, true);
        Call("AddColumn", "Value", "Value", "Value", true, false, null, true);
        Call("SetDelimiter", ",");
        int root = (int)Call("AddNode", "a,1", -1);
        return new[] { root, (int)Call("AddNode", "b,2", root) };
    }

    [Fact]
    public void HostCalls_BuildAndQueryTheTree()
    {
        int[] ids = Fill();
        Assert.Equal(2, Call("GetNodeCount"));
        Assert.Equal(ids[0], Call("GetParentNodeId", ids[1]));
        Assert.Equal(1, Call("GetNodeLevel", ids[1]));
        Assert.Equal("2", Call("GetCellValue", ids[1], 1));
        Assert.True((bool)Call("IsExpanded", ids[0]));
        Call("SetCellTag", ids[1], 0, 42);
        Assert.Equal(42, Call("GetCellTag", ids[1], 0));
        Call("SetColumnVisible", 0, false);
        Assert.Equal(1, Call("GetVisibleColumnCount"));
        Assert.Equal(1, Call("GetColumnIndexByVisibleIndex", 0));
        Call("CollapseNode", ids[0]);
        Assert.Equal(1, Call("GetVisibleNodesCount"));
    }

    [Fact]
    public void SortNode_IsDecidedByTheHost()
    {
        int[] ids = Fill();
        int c = (int)Call("AddNode", "c,3", ids[0]);
        tree.GetType().GetEvent("Message").AddEventHandler(tree, new TreeControlDotNETMessage((h, type, data) =>
        {
            SortNodeData sort = data as SortNodeData;
            if (sort != null)
                sort.result = -sort.result;   // the host sorts in reverse
        }));
        ((DevExpress.XtraTreeList.TreeList)tree).Columns[1].SortOrder = SortOrder.Ascending;
        Assert.Equal(c, Call("GetNodeIdByVisibleIndex", 1));
    }

    [Fact]
    public void ExportDataToTxt_WritesReadOnlyText()
    {
        Fill();
        string file = Path.GetTempFileName();
        try
        {
            Call("ExportDataToTxt", file);
            Assert.Equal("a\t1" + Environment.NewLine + "\tb\t2" + Environment.NewLine, File.ReadAllText(file));
            Assert.True((File.GetAttributes(file) & FileAttributes.ReadOnly) != 0);
        }
        finally
        {
            File.SetAttributes(file, FileAttributes.Normal);
            File.Delete(file);
        }
    }

    // The host's own tag stays on its node; a node with no state image drawn has empty picture bounds.
    [Fact]
    public void HostTaggedNode_KeepsItsTagAndHasEmptyPictureBounds()
    {
        int[] ids = Fill();
        Call("SetNodeTag", ids[1], new IntPtr(7));
        Assert.Equal(0, ((Rect)Call("GetPictureBounds", ids[1])).Width);
        Assert.Equal(new IntPtr(7), Call("GetNodeTag", ids[1]));
    }

    [Fact]
    public void AddNodeEx_UnderAMissingParentReturnsInvalidNodeId()
    {
        Fill();
        _RowInfo row = new _RowInfo { CellinfoArray = new[] { new _CellInfo { value = "c", nPic = -1 } } };
        Assert.Equal(-1, Call("AddNodeEx", row, 99));
    }
}
