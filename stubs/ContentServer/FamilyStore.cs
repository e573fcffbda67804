// Stand-in server: a family of a library, its source link and its aspects with their data.
using System;
using Connectivity.Proxies.Content.ContentServiceProxy;

namespace ContentServer
{
    public class FamilyStore
    {
        public Family Family;
        public Guid SrcLibrary;
        public Guid SrcMoniker;
        public Guid SrcRevisionId;
        public bool SrcActive;
        public FamilyAspect[] Aspects;
        public byte[][] Blobs;
    }
}
