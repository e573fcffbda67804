// Stand-in for the modelling framework: storage metadata of a stored type (the type it was stored
// as in older files, if any).
using System;

namespace Autodesk.Catalyst.Components.Core.Storage
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MetadataTypeAttribute : Attribute
    {
        public Type LegacyStorageType { get; set; }
    }
}
