// Stand-in for the data server's table-of-contents library entry.
using System;

namespace Connectivity.Content.Objects.TOC
{
    public class Library
    {
        public Guid LibraryId;
        public Guid RevisionId;
        public string DisplayName;
    }
}
