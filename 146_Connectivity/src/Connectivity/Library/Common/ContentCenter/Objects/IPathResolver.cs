namespace Connectivity.Library.Common.ContentCenter.Objects
{
  /// <summary>
  /// This interface is used for resolving file paths for resources such as icons and tooltips
  /// </summary>
  public interface IPathResolver
  {
    /// <summary>
    /// Maps a file name taken from category data to a path that can be used, such as for an icon.
    /// </summary>
    string ResolvePath(string filename);
  }
}
