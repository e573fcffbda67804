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
        public ImageSource Image { get { return Get<ImageSource>("Image"); } set { Set("Image", value); } }
        public object CustomContent { get { return Get<object>("CustomContent"); } set { Set("CustomContent", value); } }
        public bool IsHelpEnabled { get { return Get<bool>("IsHelpEnabled"); } set { Set("IsHelpEnabled", value); } }
        public Uri HelpSource { get { return Get<Uri>("HelpSource"); } set { Set("HelpSource", value); } }
        public string HelpTopic { get { return Get<string>("HelpTopic"); } set { Set("HelpTopic", value); } }
        public string Mouse { get { return Get<string>("Mouse"); } set { Set("Mouse", value); } }
    }
}
