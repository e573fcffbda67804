// Stand-in for the data server's table-of-contents reference from a category to a family.
using System;

namespace Connectivity.Content.Objects.TOC
{
    public class FamilyRef
    {
        public Guid FamilyId;
    }
}
