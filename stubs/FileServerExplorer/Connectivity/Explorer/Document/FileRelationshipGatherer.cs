// Stand-in for the file server explorer's document framework: collects the versions related to a set of versions.
using System.Collections.Generic;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public abstract class FileRelationshipGatherer
    {
        protected FileRelationshipGatherer(List<FileVersion> versions)
        {
            Versions = new List<FileVersion>(versions);
            GetLatest = true;
        }

        public bool GetLatest { get; set; }
        public bool ReleasedBiased { get; set; }
        // The given versions, then the related ones in the order found.
        public List<FileVersion> Versions { get; private set; }

        public void GatherRelationships(RelationshipOptions options)
        {
            for (int i = 0; i < Versions.Count; i++)
            {
                if ((options & RelationshipOptions.Consumes) != 0)
                    Versions.AddRange(Versions[i].Dependencies.FindAll(v => !Versions.Contains(v)));
                if ((options & RelationshipOptions.ConsumedBy) != 0)
                    Versions.AddRange(Versions[i].Parents.FindAll(v => !Versions.Contains(v)));
            }
        }
    }
}
