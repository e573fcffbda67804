/*
 * Map theme entity tied to a layer, a file location and a theme GUID.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public interface ITheme : IEntity
    {
        Int32 MapDirectoryID { get; set; }

        String Location { get; set; }

        String FileName { get; set; }

        ILayer Layer { get; set; }

        Guid ThemeId { get; set; }
    }
}
