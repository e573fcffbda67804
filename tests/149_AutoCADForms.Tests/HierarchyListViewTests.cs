using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Connectivity.AutoCAD.Forms;
using Connectivity.Explorer.Document.Objects;
using Xunit;

// Window code: run under Xvfb.
public class HierarchyListViewTests
{
    private class Model : IModel
    {
        public readonly List<IModel> Children = new List<IModel>();
        public ModelIdentifier Identifier { get; set; }
        public ModelType Type { get; set; }
        public IModel Parent { get; set; }
        public IEnumerator ChildrenIterator { get { return Children.GetEnumerator(); } }
        public bool Checked { get; set; }
        public bool Enabled { get; set; }
        public bool HasCheckbox { get { return true; } }
        public string FileName { get; set; }
        public string WorkingFolder { get; set; }
        public string DisplayName { get { return FileName; } }
    }

    private static Model Add(Model parent, ulong file, string name, bool enabled)
    {
        Model model = new Model { Identifier = new ModelIdentifier { File = file }, Type = ModelType.Drawing, Parent = parent,
            FileName = name, WorkingFolder = "/work", Enabled = enabled };
        parent.Children.Add(model);
        return model;
    }

    [Fact]
    public void OneRowPerFileAndChecksAreReported()
    {
        Model root = new Model { Type = ModelType.Assembly, FileName = "set.dst", Enabled = true };
        Model a = Add(root, 1, "a.dwg", true);
        Add(a, 2, "b.dwg", false);
        Add(root, 2, "b.dwg", false);
        HierarchyViewControl owner = new HierarchyViewControl { Model = root, ImageList = new ImageList() };
        using (HierarchyListView view = new HierarchyListView(owner))
        {
            List<NodeStateChangedEventArgs> changes = new List<NodeStateChangedEventArgs>();
            view.NodeStateChanged += (s, e) => changes.Add(e);
            view.ActivateView();

            ListView list = (ListView)view.Controls[0];
            Assert.Equal("File Name", list.Columns[0].Text);
            ListViewItem[] rows = list.Items.Cast<ListViewItem>().OrderBy(i => i.Text).ToArray();
            Assert.Equal(new[] { "a.dwg", "b.dwg" }, rows.Select(i => i.Text));
            Assert.Equal("set.dst/a.dwg/b.dwg", rows[1].SubItems[1].Text);

            rows[0].Checked = true;
            rows[1].Checked = true;
            Assert.Equal(2, changes.Count);
            Assert.True(changes[0].Checked);
            // b.dwg is disabled: the check is refused and reported unchanged, for the row's first model.
            Assert.False(changes[1].Checked);
            Assert.Same(a.Children[0], changes[1].Model);
        }
    }
}
