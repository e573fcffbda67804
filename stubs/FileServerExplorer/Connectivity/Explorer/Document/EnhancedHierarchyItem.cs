// Stand-in for the file server explorer's document framework: a version in a tree of related files.
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public class EnhancedHierarchyItem
    {
        public EnhancedHierarchyItem(FileVersion fileVersion)
        {
            FileVersion = fileVersion;
        }

        public FileVersion FileVersion { get; private set; }
    }
}
