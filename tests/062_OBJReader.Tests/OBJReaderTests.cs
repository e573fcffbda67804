using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.PlugIns.Translators.OBJ;
using Xunit;

public class OBJReaderTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "obj" + Guid.NewGuid().ToString("N"));

    public void Dispose() { Directory.Delete(dir, true); }

    [Fact]
    public void Read_GroupsFacesAndMaterials()
    {
        Directory.CreateDirectory(Path.Combine(dir, "mat"));
        File.WriteAllText(Path.Combine(dir, "mat", "m.mtl"), "newmtl red\nKd 0.8 0.2 0.4\nd 0.5\nNs 500\n");
        string obj = Path.Combine(dir, "box.obj");
        File.WriteAllText(obj, "# box\nmtllib m.mtl\nv 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\n" +
            "vt 0 0\nvt 1 0\nvt 1 2\nvt 0 1\nvn 0 0 1\no Box\ng side  a\nusemtl red\n" +
            "f 1/1/1 2/2/1 3/3/1 4/4/1\ng top\nf 1 2 3\n");

        var reader = new OBJReader();
        Assert.True(reader.Read(obj));

        Assert.Equal(new[] { "Box" }, reader.OBJObjects.Keys); // the empty default object is dropped
        Assert.Equal(new[] { "side_a", "top" }, reader.OBJObjects["Box"]);
        OBJMaterial red = reader.OBJMaterials["red"];
        Assert.Equal(Color.FromArgb(204, 51, 102), red.DiffuseColor);
        Assert.Equal(0.5, red.Opacity);
        Assert.Equal(200.0, red.Shininess);

        OBJFace quad = reader.OBJGroups["Box/side_a"].m_mapMat2Face["red"];
        Assert.Equal(6, quad.Vertices.Count); // fan: 1-2-3, 1-3-4
        Assert.Equal(1f, quad.Vertices[5].x + quad.Vertices[5].y);
        Assert.Equal(new[] { 1f, 1f, 1f, 1f, 1f, 0f }, quad.UVs.Select(uv => uv.y)); // V wrapped and flipped

        OBJFace top = reader.OBJGroups["Box/top"].m_mapMat2Face["red"];
        Assert.All(top.Normals, n => Assert.Equal(1f, n.z)); // computed from the winding
        Assert.Equal("No. of Vertices/Normals/UVs : 4/1/4", reader.DebugGeomInfo());
    }

    [Fact]
    public void Read_RelativeIndicesCountBackFromTheLastRead_AMissingOneStaysMissing()
    {
        Directory.CreateDirectory(dir);
        string obj = Path.Combine(dir, "tri.obj");
        File.WriteAllText(obj, "v 0 0 0\nv 1 0 0\nv 0 1 0\nvt 0 0\nvt 1 0\nvt 0 1\nvn 0 0 1\n" +
            "g abs\nf 1/1/1 2/2/1 3/3/1\ng rel\nf -3/-3/-1 -2/-2/-1 -1/-1/-1\ng bare\nf -3//-1 -2//-1 -1//-1\n");

        var reader = new OBJReader();
        Assert.True(reader.Read(obj));

        OBJFace abs = reader.OBJGroups["<def>/abs"].m_mapMat2Face["<def>"];
        OBJFace rel = reader.OBJGroups["<def>/rel"].m_mapMat2Face["<def>"];
        OBJFace bare = reader.OBJGroups["<def>/bare"].m_mapMat2Face["<def>"];
        Assert.Equal(abs.Vertices, rel.Vertices); // -1 is the last element, as 3 (or 1 for the one normal)
        Assert.Equal(abs.UVs, rel.UVs);
        Assert.Equal(abs.Normals, rel.Normals);
        Assert.Equal(abs.Vertices, bare.Vertices);
        Assert.Empty(bare.UVs); // the omitted UV index gives no UV
    }

    [Fact]
    public void Read_KeepsTheLettersOfObjectAndGroupNames()
    {
        Directory.CreateDirectory(dir);
        string obj = Path.Combine(dir, "names.obj");
        File.WriteAllText(obj, "v 0 0 0\nv 1 0 0\nv 0 1 0\no Two boxes\ng big dog\nf 1 2 3\n");

        var reader = new OBJReader();
        Assert.True(reader.Read(obj));

        Assert.Equal(new[] { "big_dog" }, Assert.Single(reader.OBJObjects, o => o.Key == "Two boxes").Value);
    }

    [Fact]
    public void Read_JoinsOnlyTrailingBackslashes_AndARepeatedObjectKeepsItsFaces()
    {
        Directory.CreateDirectory(dir);
        string obj = Path.Combine(dir, "parts.obj");
        // a name holding a backslash, a face continued on the next line, and a last line ending in a backslash
        File.WriteAllText(obj, "v 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\no Box\nf 1 2 3\no Lid\nf 1 2 4\n" +
            "o Box\nf 1 \\\n3 4\nusemtl dir\\red\nf 2 3 4 \\\n");

        var reader = new OBJReader();
        Assert.True(reader.Read(obj));

        Assert.Equal(new[] { "Box", "Lid" }, reader.OBJObjects.Keys.OrderBy(k => k));
        OBJGroup box = reader.OBJGroups["Box/<def>"];
        Assert.Equal(6, box.m_mapMat2Face["<def>"].Vertices.Count); // the faces before and after Lid
        Assert.Equal(3, box.m_mapMat2Face["dir\\red"].Vertices.Count);
    }
}
