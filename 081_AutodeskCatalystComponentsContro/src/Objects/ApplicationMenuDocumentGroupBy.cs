using System;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Specifies how to group the application menu document list.
    /// </summary>
    public enum ApplicationMenuDocumentGroupBy
    {
        /// <summary>
        /// default as date.
        /// </summary>
        Date,

        /// <summary>
        /// group by size.
        /// </summary>
        Size,

        /// <summary>
        /// group by type.
        /// </summary>
        Type
    }
}
