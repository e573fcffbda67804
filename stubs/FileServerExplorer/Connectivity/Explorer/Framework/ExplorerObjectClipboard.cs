// Stand-in for the file server explorer's framework: the explorer's clipboard.
namespace Connectivity.Explorer.Framework
{
    public class ExplorerObjectClipboard
    {
        public enum CheckTypeEnum
        {
            Copy, Cut
        }
    }
}
