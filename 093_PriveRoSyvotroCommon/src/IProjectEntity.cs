/*
 * Cloneable project-tree node with numeric and GUID identifiers, a name, a parent directory and a
 * change flag.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public interface IProjectEntity : ICloneable
    {
        Int32 ID { get; set; }
        
        Guid UID { get; set; }
        
        String Name { get; set; }

        IDirectory Parent { get; set; }

        Boolean HasChanges { get; set; }
    }
}
