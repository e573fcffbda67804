using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Connectivity.AutoCAD.Forms;
using Connectivity.Explorer.Document.Objects;
using Xunit;

// Window code: run under Xvfb.
public class HierarchyTreeViewTests
{
    private class Model : IModel
    {
        public readonly List<IModel> Children = new List<IModel>();
        public ModelIdentifier Identifier { get; set; }
        public ModelType Type { get { return ModelType.Drawing; } }
        public IModel Parent { get; set; }
        public IEnumerator ChildrenIterator { get { return Children.GetEnumerator(); } }
        public bool Checked { get; set; }
        public bool Enabled { get; set; }
        public bool HasCheckbox { get { return true; } }
        public string FileName { get { return DisplayName; } }
        public string WorkingFolder { get { return "/work"; } }
        public string DisplayName { get; set; }
    }

    [Fact]
    public void CheckingANodeChecksItsEnabledChildren()
    {
        Model root = new Model { DisplayName = "a.dwg", Enabled = true, Identifier = new ModelIdentifier { File = 1 } };
        root.Children.Add(new Model { DisplayName = "b.dwg", Enabled = true, Parent = root, Identifier = new ModelIdentifier { File = 2 } });
        root.Children.Add(new Model { DisplayName = "c.dwg", Enabled = false, Parent = root, Identifier = new ModelIdentifier { File = 3 } });
        HierarchyViewControl owner = new HierarchyViewControl { Model = root, ImageList = new ImageList() };
        using (HierarchyTreeView view = new HierarchyTreeView(owner))
        {
            List<string> reported = new List<string>();
            view.NodeStateChanged += (s, e) => reported.Add(e.Model.DisplayName + "=" + e.Checked);
            view.ActivateView();

            TreeNode top = ((TreeView)view.Controls[0]).Nodes.Cast<TreeNode>().Single();
            top.Checked = true;
            Assert.Equal(new[] { "a.dwg=True", "b.dwg=True" }, reported);
            Assert.False(top.Nodes[1].Checked);
            Assert.Equal(new[] { "a.dwg", "b.dwg" }, view.GetSelectedItems().Cast<IModel>().Select(m => m.DisplayName));
        }
    }
}
