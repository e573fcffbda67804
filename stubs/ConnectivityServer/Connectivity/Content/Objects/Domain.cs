// Stand-in for the data server's category domain.
using System;

namespace Connectivity.Content.Objects
{
    [Serializable]
    public class Domain
    {
        public long Id;
        public string Name;
        public bool IsVisible;
        public Guid Version;
    }
}
