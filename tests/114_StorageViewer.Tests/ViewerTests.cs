using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Tools.StorageViewer;
using Xunit;
using Path = Autodesk.Catalyst.Components.Profiles.Objects.Path;

public class ViewerTests
{
    static TreeNode Child(TreeNode node, string text)
    {
        node.Expand();
        Application.DoEvents();
        TreeNode found = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
        Assert.True(found != null, text + " not in " + string.Join(", ", node.Nodes.Cast<TreeNode>().Select(n => n.Text)));
        return found;
    }

    [Fact]
    public void Viewer_OpensStorageFromCommandLine_ListsItsObjectsAndTypes()
    {
        TextWriter console = Console.Out;
        Console.SetOut(new StringWriter());
        try { PlugInHost.Program.Main(new[] { typeof(StorageProvider).Assembly.Location, typeof(Profile).Assembly.Location }); }
        finally { Console.SetOut(console); }

        var profile = new Profile((IStorageProvider)null);
        var path = new Path((IStorageProvider)null);
        path.AddEntity(new LineSeg2d(new Point2d(0, 0), new Point2d(1, 0)));
        profile.AddPath(path);
        string file = System.IO.Path.GetTempFileName();
        using (var stream = File.Create(file))
        {
            var provider = new StorageProvider(new StorageContext(new StorageProviderDescriptorFile(file)), new Autodesk.Catalyst.Components.IO.BinaryWriter(stream));
            ((IStorageProvider)provider).SaveObject("Profile", profile);
            provider.Close();
        }

        typeof(Viewer).Assembly.GetType("Autodesk.Catalyst.Tools.StorageViewer.Program").GetField("mApplicationArgs").SetValue(null, new[] { file });
        using (var viewer = new Viewer())
        {
            viewer.Show();
            var tree = (TreeView)viewer.Controls.Find("mTree", true).Single();
            TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
            Assert.Equal(System.IO.Path.GetFileName(file), root.Text);

            TreeNode markers = Child(root, "Markers");
            markers.Expand();
            TreeNode data = Child(markers.Nodes[0], "Data");
            data.Expand();
            Application.DoEvents();
            Assert.Equal(typeof(Profile).FullName, data.Nodes[0].Text); // the object at the first marker

            TreeNode registered = Child(Child(root, "Types"), "Registered Types");
            Assert.Equal(new[] { typeof(StorageObject).FullName, typeof(Path).FullName, typeof(Paths).FullName, typeof(Profile).FullName },
                registered.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t, StringComparer.Ordinal));
            TreeNode streams = Child(root, "Streams");
            Assert.Contains("Profile", streams.Nodes.Cast<TreeNode>().Select(n => n.Text));
            viewer.Close();
        }
        File.Delete(file);
    }
    [Fact]
    public void Viewer_FileCutShort_IsReportedAndLeftClosed()
    {
        var profile = new Profile((IStorageProvider)null);
        string file = System.IO.Path.GetTempFileName();
        using (var stream = File.Create(file))
        {
            var provider = new StorageProvider(new StorageContext(new StorageProviderDescriptorFile(file)), new Autodesk.Catalyst.Components.IO.BinaryWriter(stream));
            ((IStorageProvider)provider).SaveObject("Profile", profile);
            provider.Close();
        }
        byte[] bytes = File.ReadAllBytes(file);
        File.WriteAllBytes(file, bytes.Take(bytes.Length / 2).ToArray());

        string reported = null;
        var closer = new Timer { Interval = 200 };
        closer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Viewer)).ToList())
            {
                reported = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)) + box.Text;
                box.Close();
            }
        };
        closer.Start();
        typeof(Viewer).Assembly.GetType("Autodesk.Catalyst.Tools.StorageViewer.Program").GetField("mApplicationArgs").SetValue(null, new[] { file });
        using (var viewer = new Viewer())
        {
            closer.Stop();
            Assert.NotNull(reported);
            Assert.Empty(((TreeView)viewer.Controls.Find("mTree", true).Single()).Nodes);
        }
        File.Delete(file);
    }
}
