using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Outcomes;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Storage.Utilities;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Storage.Cloning;
using Autodesk.Catalyst.Components.Storage.Metrics;
using Xunit;
using Path = Autodesk.Catalyst.Components.Profiles.Objects.Path;

public class StorageTests
{
    // The host activates the storage and the profile plug-ins; the profile types are then known to
    // the storage through the application's registered type factories.
    static StorageTests()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            PlugInHost.Program.Main(new[] { typeof(StorageProvider).Assembly.Location, typeof(Profile).Assembly.Location });
        }
        finally { Console.SetOut(console); }
    }

    static byte[] Save(string identifier, object o, bool compressed)
    {
        var stream = new MemoryStream();
        System.IO.BinaryWriter writer = compressed ? new Autodesk.Catalyst.Components.IO.BinaryWriter(stream) : new System.IO.BinaryWriter(stream);
        var provider = new StorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), writer);
        ((IStorageProvider)provider).SaveObject(identifier, o);
        provider.Close();
        return stream.ToArray();
    }

    static StorageProvider Open(byte[] data)
    {
        return new StorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), new Autodesk.Catalyst.Components.IO.BinaryReader(new MemoryStream(data)));
    }

    [Fact]
    public void Profile_SavedCompressedAndLoaded_KeepsPathsEntitiesAndFields()
    {
        var profile = new Profile((IStorageProvider)null) { FilledStyle = FilledStyle.Clipped, KeepRatio = true, CircumscribedBoundingBox = new Size(4, 3) };
        var square = new Path((IStorageProvider)null);
        square.AddEntity(new LineSeg2d(new Point2d(-1, -1), new Point2d(1, -1)));
        square.AddEntity(new CircArc2d(new Point2d(0, 0), new Vector2d(0, 1), 2, 0.5, 1.5, true));
        square.AddEntity(new EllipArc2d(new Point2d(1, 2), new Vector2d(3, 0), new Vector2d(0, 1), 0, Math.PI));
        profile.AddPath(square);
        var second = new Path((IStorageProvider)null);
        second.AddEntity(new LineSeg2d(new Point2d(5, 5), new Point2d(6, 7)));
        profile.AddPath(second);

        byte[] data = Save("Profile", profile, true);
        Assert.NotEqual(Save("Profile", profile, false).Length, data.Length); // codec sections
        StorageProvider provider = Open(data);
        var loaded = (Profile)((IStorageProvider)provider).LoadObject("Profile");
        List<Path> paths = loaded.Paths.ToList(); // handles bind while the storage is open
        provider.Close();

        Assert.Equal(FilledStyle.Clipped, loaded.FilledStyle);
        Assert.True(loaded.KeepRatio);
        Assert.Equal(new Size(4, 3), loaded.CircumscribedBoundingBox);
        Assert.Equal(2, paths.Count);
        var seg = (LineSeg2d)paths[0].Entities[0];
        Assert.Equal(1.0, seg.end.x);
        var arc = (CircArc2d)paths[0].Entities[1];
        Assert.Equal(new object[] { 2.0, 0.5, 1.5, true, 1.0 }, new object[] { arc.radius, arc.startAng, arc.endAng, arc.clockWise, arc.refVec.y });
        var ellipse = (EllipArc2d)paths[0].Entities[2];
        Assert.Equal(Math.PI, ellipse.endAngParam);
        Assert.Equal(7.0, ((LineSeg2d)paths[1].Entities[0]).end.y);
        Assert.Same(provider, loaded.StorageProvider);
    }

    static Type HeaderOutcome(byte[] data)
    {
        OutcomeManager.Instance.Clear();
        Open(data);
        return OutcomeManager.Instance.HasErrorOutcomes() ? OutcomeManager.Instance.Outcomes[0].GetType() : null;
    }

    [Fact]
    public void Header_ReadByHeaderInfoUtil_AndForeignOrNewerFilesRefused()
    {
        byte[] data = Save("Path", new Path((IStorageProvider)null), false);
        HeaderInfo header;
        Assert.True(HeaderInfoUtil.LoadStreamHeaderInfo(new MemoryStream(data), out header));
        Assert.True(header.HasThumbnail()); // format version 11
        Assert.Equal(Environment.UserName, header.CreatedUserName);
        Assert.Equal(header.SavedDate, header.CreatedDate);
        Assert.Null(HeaderOutcome(data));

        byte[] foreign = (byte[])data.Clone();
        foreign[4] = 0; // the magic bytes
        Assert.False(HeaderInfoUtil.LoadStreamHeaderInfo(new MemoryStream(foreign), out header));
        Assert.Equal(typeof(FileNotRecongnizedOutcome), HeaderOutcome(foreign));
        byte[] otherEndian = (byte[])data.Clone();
        Array.Reverse(otherEndian, 8, 8);
        Assert.Equal(typeof(FilePlatformErrorOutcome), HeaderOutcome(otherEndian));
        byte[] newer = (byte[])data.Clone();
        newer[16] = 12; // the format version
        Assert.Equal(typeof(FileVersionNewerOutcome), HeaderOutcome(newer));
        OutcomeManager.Instance.Clear();
    }

    [Fact]
    public void Clone_CutsOffReferencesOutsideTheCopy()
    {
        var profile = new Profile((IStorageProvider)null);
        var kept = new Path((IStorageProvider)null);
        kept.AddEntity(new LineSeg2d(new Point2d(0, 0), new Point2d(1, 0)));
        profile.AddPath(kept);
        profile.AddPath(new Path((IStorageProvider)null));
        var copy = new ClonePreparationContext(new IStorageObject[] { profile, profile.Paths, kept });

        var stream = new MemoryStream();
        var provider = new CloneStorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), new System.IO.BinaryWriter(stream), copy);
        ((IStorageProvider)provider).SaveObject("Profile", profile);
        provider.Close();

        StorageProvider reader = Open(stream.ToArray());
        var loaded = (Profile)((IStorageProvider)reader).LoadObject("Profile");
        List<Path> paths = loaded.Paths.ToList();
        reader.Close();
        Assert.Equal(2, paths.Count);
        Assert.Equal(0.0, ((LineSeg2d)paths[0].Entities.Single()).start.x);
        Assert.Null(paths[1]); // the path left out of the copy
    }

    [Fact]
    public void Metrics_CountActivationsWhilePerfMonIsOn()
    {
        byte[] data = Save("Path", new Path((IStorageProvider)null), true);
        long before = NumberOfActivations.Instance.Value;
        ApplicationInformation.IsPerfMonActive = true;
        try
        {
            StorageProvider provider = Open(data);
            Assert.IsType<Path>(((IStorageProvider)provider).LoadObject("Path"));
            provider.Close();
        }
        finally { ApplicationInformation.IsPerfMonActive = false; }
        Assert.Equal(before + 1, NumberOfActivations.Instance.Value);
        Assert.True(TimeSpentActivating.Instance.Duration > TimeSpan.Zero);
        Category.Instance.PopulateCounters();
        Assert.Equal("NumberOfActivations", Category.Instance.Counters[0].Name); // from the resources
    }
}
