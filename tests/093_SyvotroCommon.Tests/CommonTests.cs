using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using PriveRo.Syvotro.Common;
using Xunit;

public class Entity : IProjectEntity
{
    public int ID { get; set; }
    public Guid UID { get; set; }
    public string Name { get; set; }
    public IDirectory Parent { get; set; }
    public bool HasChanges { get; set; }
    public object Clone() { return MemberwiseClone(); }
}

public class Folder : Entity, IDirectory
{
    public IProjectEntitiesCollection ProjectEntities { get; } = new Entities();
}

public class Entities : List<IProjectEntity>, IProjectEntitiesCollection { }

public class CommonTests
{
    static IEnumerable<IProjectEntity> Named(params string[] names)
    {
        return names.Select(n => new Entity { Name = n });
    }

    [Fact]
    public void NewNamesAndTempPaths()
    {
        Assert.Equal("New layer", CommonUtils.GetNewLayerName(Named("Roads")));
        Assert.Equal("~ New layer1 <(no.2)>", CommonUtils.GetNewLayerName(Named("NEW LAYER", "~ New layer1 <(no.1)>")));
        Assert.Equal("New folder2", CommonUtils.GetNewDirectoryName(Named("New folder", "new folder1")));
        Assert.Equal("Roads v1", CommonUtils.GetNewLayerName("Roads", Named("Roads v0")));
        Assert.Throws<WrongProjectEntityNameException>(() => CommonUtils.CheckProjectEntityName(new string('a', 51)));

        CommonUtils.InitializePlatformInfo(new PlatformInfo { ProductName = "Syvotro" });
        string expected = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PriveRo", "Syvotro", "P1", "Temp");
        Assert.Equal(expected, CommonUtils.GetDefaultTempPath("P1"));
    }

    [Fact]
    public void ProjectTreeRoundTripsThroughXml()
    {
        Folder root = new Folder { Name = "root" };
        Folder sub = new Folder { Name = "sub" };
        sub.ProjectEntities.Add(new Entity { Name = "b" });
        root.ProjectEntities.Add(new Entity { Name = "a" });
        root.ProjectEntities.Add(sub);

        XElement xml = root.ToXElement(e => new XElement(e is IDirectory ? "dir" : "item", new XAttribute("name", e.Name)));
        IDirectory back = (IDirectory)xml.ToProjectEntity(x => x.Name == "dir"
            ? new Folder { Name = (string)x.Attribute("name") } : new Entity { Name = (string)x.Attribute("name") });

        Assert.Equal("<dir name=\"root\"><item name=\"a\" /><dir name=\"sub\"><item name=\"b\" /></dir></dir>", xml.ToString(SaveOptions.DisableFormatting));
        Assert.Equal(new[] { "a", "sub", "b" }, back.Descendants().Select(e => e.Name));
    }

    [Fact]
    public void AsyncProcessRunsToCompletionWithProgress()
    {
        AsyncProcess process = new AsyncProcess();
        process.SetReportsProgress(true);
        int progress = -1;
        object result = null;
        ManualResetEvent progressed = new ManualResetEvent(false), completed = new ManualResetEvent(false);
        process.DoProcess += (s, e) => { process.ReportProgress(50); e.Result = (int)e.Argument * 2; };
        process.ProgressChanged += (s, e) => { progress = e.ProgressPercentage; progressed.Set(); };
        process.ProcessCompleted += (s, e) => { result = e.Result; completed.Set(); };

        process.RunAsync(21);

        Assert.True(WaitHandle.WaitAll(new WaitHandle[] { progressed, completed }, 10000));
        Assert.Equal(50, progress);
        Assert.Equal(42, result);
        process.Dispose();
    }

    [Fact]
    public void MapFieldModel_ReadBackFromItsBinaryForm_TakesFields()
    {
        var stream = new MemoryStream();
        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new MapFieldModel(null));
        stream.Position = 0;
        var model = (MapFieldModel)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
        model.AddField(new MapField { Caption = "Z" });
        Assert.Single(model.Fields);
    }

    [Fact]
    public void MapFields_EqualByIdAndCaption_AreOneInASet()
    {
        var set = new HashSet<MapField> { new MapField { Index = 1, Caption = "Z" }, new MapField { Index = 1, Caption = "Z" } };
        Assert.Single(set);
    }
}
