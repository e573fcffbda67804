// Stand-in for the file server explorer's framework: a file type's answer to a paste of copied or cut files.
using System.Collections.Generic;

namespace Connectivity.Explorer.Framework
{
    public interface IPastableObjectHandler
    {
        bool Check(ref List<IPastable> objs, ExplorerObjectClipboard.CheckTypeEnum checkType);
        List<object> GetSources(List<IPastable> objs);
        bool Valid { get; }
    }
}
