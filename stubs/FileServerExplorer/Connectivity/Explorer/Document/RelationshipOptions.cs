// Stand-in for the file server explorer's document framework: which way relationships are followed.
using System;

namespace Connectivity.Explorer.Document
{
    [Flags]
    public enum RelationshipOptions
    {
        None = 0, Consumes = 1, ConsumedBy = 2
    }
}
