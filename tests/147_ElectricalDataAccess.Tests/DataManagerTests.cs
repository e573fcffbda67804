using System;
using System.IO;
using System.Linq;
using Autodesk.Electrical.DataAccess;
using Microsoft.Data.Sqlite;
using Xunit;

public class DataManagerTests : IDisposable
{
    readonly string mdb = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mdb");

    // A project database of 120 components, RECNUM 1..120.
    public DataManagerTests()
    {
        using (SqliteConnection db = new SqliteConnection("Data Source=" + mdb))
        {
            db.Open();
            SqliteCommand command = db.CreateCommand();
            command.CommandText = "create table COMP (RECNUM integer, TAGNAME text)";
            command.ExecuteNonQuery();
            command.CommandText = "insert into COMP values ($n, $tag)";
            for (int n = 1; n <= 120; n++)
            {
                command.Parameters.Clear();
                command.Parameters.AddWithValue("$n", n);
                command.Parameters.AddWithValue("$tag", "CR" + n);
                command.ExecuteNonQuery();
            }
        }
    }

    public void Dispose() { SqliteConnection.ClearAllPools(); File.Delete(mdb); }

    [Fact]
    public void PagedRead_ReadsTheTableInPagesOrderedByRecnum()
    {
        DataManager manager = new DataManager { DBFileName = mdb, PageInformation = new PageInfo(50, "COMP", " where 1=1") };
        manager.GetData("COMP", " where TAGNAME like 'CR%'");
        Assert.Equal(3, manager.PageCount);
        Assert.Equal(new[] { 50, 50, 20 }, new[] { 0, 1, 2 }.Select(i => manager.DBData.Tables[i].Rows.Count));
        Assert.Equal("CR51", manager.DBData.Tables[1].Rows[0]["TAGNAME"]);
        Assert.Equal(100, manager.LastMaxRecnum);
        manager.Close();
        Assert.Null(manager.DBData);
    }

    [Fact]
    public void SingleQuery_FillsOneTable()
    {
        DataManager manager = new DataManager { DBFileName = mdb };
        Assert.True(manager.InitData("select TAGNAME from COMP where RECNUM=7"));
        Assert.Equal("CR7", manager.DBData.Tables[0].Rows[0][0]);
        Assert.Equal(1, manager.PageCount);
        Assert.False(manager.InitData("select * from MISSING"));
        Assert.Null(manager.DBData);
    }

    // A project database that cannot be opened: the paged read ends quietly with no pages.
    [Fact]
    public void PagedRead_StopsWhenTheProjectDatabaseCannotBeOpened()
    {
        DataManager manager = new DataManager();
        Assert.False(manager.Connect());

        manager.DBFileName = Path.Combine(Path.GetTempPath(), "none.mdb");
        manager.PageInformation = new PageInfo(50, "COMP", " where 1=1");
        manager.GetData("COMP", " where 1=1");
        Assert.Equal(0, manager.PageCount);
        Assert.Equal(0, manager.DBData.Tables.Count);
        manager.Close();
    }
}
