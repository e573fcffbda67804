// Stand-in for the drafting host's view-file (DWF) publisher: a layout to publish.
namespace DWFGenerator
{
    public class LayoutInfo
    {
        public string layoutName;
        public bool isModel;
    }
}
