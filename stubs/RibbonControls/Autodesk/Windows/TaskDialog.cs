// Stand-in for the ribbon library: the ribbon library's task dialogs; the host gives the icon their windows show.
using System.Drawing;

namespace Autodesk.Windows
{
    public static class TaskDialog
    {
        public static Icon DefaultWindowIcon { get; set; }
    }
}
