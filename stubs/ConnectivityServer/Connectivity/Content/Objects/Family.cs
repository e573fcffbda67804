// Stand-in for the data server's family identity.
using System;

namespace Connectivity.Content.Objects
{
    public class Family
    {
        public Guid Moniker;
        public Guid RevisionId;
    }
}
