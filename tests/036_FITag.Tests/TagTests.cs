using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Xunit;

public unsafe class TagTests
{
    [Fact]
    public void Tags_EqualByPair_KeyDictionariesByValue()
    {
        TagIdType a = new TagIdType(3, 9), b = new TagIdType(3, 9), swapped = new TagIdType(9, 3);
        Assert.True(a == b);
        Assert.True(a.Equals(b));
        Assert.False(a == swapped);
        Assert.False(a == null);
        Assert.True((TagIdType)null == null);
        Assert.False(a.Equals(null));
        Assert.Equal(a.GetHashCode(), swapped.GetHashCode()); // the sum: equal sums collide
        Assert.Equal("[3.9]", a.ToString());

        var byDefault = new Dictionary<TagIdType, string> { { a, "face" } };
        var byComparer = new Dictionary<TagIdType, string>(new TagIdTypeComparer()) { { a, "face" } };
        Assert.Equal("face", byDefault[b]);
        Assert.Equal("face", byComparer[b]);
        Assert.False(byComparer.ContainsKey(swapped));
    }

    [Fact]
    public void Database_CountersStartApartPerKind_AndPassThroughNameTags()
    {
        var db = new FINameTagDatabase();
        Assert.Equal(new[] { 0, 100, 300, 600 }, new[] { db.BodyPrimaryTag(), db.FacePrimaryTag(), db.EdgePrimaryTag(), db.VertexPrimaryTag() });

        db.SetEdgeSecondaryTag(4);
        NameTagData data;
        NameTagData* p = db.GetEdgeNameTagData(&data);
        Assert.True(p == &data);
        Assert.Equal(new TagIdType(300, 4), new TagIdType(p));

        data.Set(101, 7);
        db.SetFaceTag(&data);
        Assert.Equal(101, db.FacePrimaryTag());
        Assert.Equal(7, db.FaceSecondaryTag());
        Assert.Equal(300, db.EdgePrimaryTag()); // other kinds keep their counters
    }

    [Fact]
    public void Modification_TagsWhatTheKernelChanged_AndTheLookupsFindByTag()
    {
        // The kernel (a whole engine, not here) reports no changed entity: nothing gets a tag, the
        // counters stay, and a face lookup of a tag no entity carries gives null.
        using (var scratch = new FIBrepCacheScratchDocument())
        using (new FIBrepCacheScratchDocumentManager(scratch))
        {
            FINameTagManager.BodyModifyRequestPreExecute();
            using (var manager = new FINameTagManager())
            {
                manager.Initialize(scratch.GetTagDataBase(), (void*)1, (void*)2);
                manager.TagBodyModifyRequest();
            }
            Assert.Equal(100, scratch.GetTagDataBase().FacePrimaryTag());
            Assert.Equal(scratch.GetDocumentCookie(), FITagUtil.GetActivateTaggingManagerDocument());
            Assert.True(FITagUtil.FIGetFaceFromTag(new TagIdType(101, 0)) == null);
        }
    }
}
