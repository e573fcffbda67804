// Stand-in for the ribbon library's resource module: the host installs its own menu and string lookups here.
using System.Windows.Controls;

namespace Autodesk.Ribbon.FlowRibbon
{
    public static class Module
    {
        public delegate Menu delegate_FlowMenuResource(object key);
        public delegate string delegate_FlowStringResource(object key);

        public static delegate_FlowMenuResource FlowMenuResourceOverrider { get; set; }
        public static delegate_FlowStringResource FlowStringResourceOverrider { get; set; }
    }
}
