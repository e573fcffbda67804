// Stand-in for the file server explorer's document framework: relationships of the versions as they are, not the latest.
using System.Collections.Generic;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public class VersionRelationshipGatherer : FileRelationshipGatherer
    {
        public VersionRelationshipGatherer(List<FileVersion> versions)
            : base(versions)
        {
        }
    }
}
