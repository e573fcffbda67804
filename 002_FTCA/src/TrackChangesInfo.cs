/// <summary>
/// The table of tracked changes a DocumentData hands out (GetDataTable).
/// </summary>
internal class TrackChangesInfo : System.Data.DataTable
{
}
