// Stand-in for the ribbon library: a rich tooltip: title, content, shortcut and an expanded part with an image or a
// video.
using System;
using System.Windows.Media;

namespace Autodesk.Windows
{
    public class RibbonToolTip : RibbonObject
    {
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public object Content { get { return Get<object>("Content"); } set { Set("Content", value); } }
        public string Command { get { return Get<string>("Command"); } set { Set("Command", value); } }
        public bool IsProgressive { get { return Get<bool>("IsProgressive"); } set { Set("IsProgressive", value); } }
        public string Shortcut { get { return Get<string>("Shortcut"); } set { Set("Shortcut", value); } }
        public object ExpandedContent { get { return Get<object>("ExpandedContent"); } set { Set("ExpandedContent", value); } }
        public ImageSource ExpandedImage { get { return Get<ImageSource>("ExpandedImage"); } set { Set("ExpandedImage", value); } }
        public Uri ExpandedVideo { get { return Get<Uri>("ExpandedVideo"); } set { Set("ExpandedVideo", value); } }
    }
}
