using System.IO;
using Autodesk.Electrical.DataAccess;
using Xunit;

// The Jet provider exists on Windows only: here the connection fails, and the paged read must
// end quietly with no pages.
public class DataManagerTests
{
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
