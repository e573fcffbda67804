/*
 * Loads tooltip definitions from a culture-specific ToolTips.xaml into a static dictionary keyed
 * by each entry's x:Key. Instances then look an entry up by key and drive it. Initialize must run
 * first: until then the dictionary is empty, Create returns null and a new ToolTips holds nothing.
 * Initialize walks the root's RibbonToolTip elements and routes every attribute and child through
 * the two Parse overloads, which map known names onto FullToolTip properties and ignore the rest.
 * An instance keeps its own ordered list, sends Show, Close and SetToolTip to each entry, and
 * treats the first entry as the active one.
 */
using System;
using System.Xml;
using System.Linq;
using System.IO;
using Autodesk.Catalyst.Components.Core.Localization;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class ToolTips : IEnumerable<ToolTip>
    {
        LinkedList<ToolTip> mToolTips = new LinkedList<ToolTip>();

        /// <summary>
        /// Starts with at most one entry: the preloaded tooltip for this key, or none when the key
        /// is unknown.
        /// </summary>
        public ToolTips(string uniqueIdentify)
        {
            ToolTip toolTip = Create(uniqueIdentify);
            if (toolTip != null)
            {
                Add(toolTip);
            }
        }

        public void Add(ToolTip toolTip)
        {
            // Appends without checks, so null or repeated entries are accepted as they are.
            mToolTips.AddLast(toolTip);
        }

        public void Remove(ToolTip toolTip)
        {
            // Removes only the first matching entry.
            if(mToolTips.Contains(toolTip))
            {
                mToolTips.Remove(toolTip);
            }
        }

        public void Clear()
        {
            mToolTips.Clear();
        }

        public int Count
        {
            get { return mToolTips.Count; }
        }

        public ToolTip ActiveToolTip()
        {
            if (mToolTips.Count <= 0)
            {
                return null;
            }
            return mToolTips.First.Value;
        }

        public void Show()
        {
            foreach (ToolTip i in this)
            {
                i.Show();
            }
        }

        public void Show(int millisecondsDelay)
        {
            foreach (ToolTip i in this)
            {
                i.Show(millisecondsDelay);
            }
        }

        public void Close()
        {
            foreach (ToolTip i in this)
            {
                i.Close();
            }
        }

        public void SetToolTip(object target)
        {
            foreach (ToolTip i in this)
            {
                i.SetToolTip(target);
            }
        }

        IEnumerator<ToolTip> IEnumerable<ToolTip>.GetEnumerator()
        {
            return mToolTips.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mToolTips.GetEnumerator();
        }

        /// <summary>
        /// Returns the dictionary's entry for the key, or null when Initialize has not loaded that
        /// key. A null key throws from ContainsKey.
        /// </summary>
        public static ToolTip Create(string uniqueID)
        {
            ToolTip tooltip = null;
            if (msToolTipsDic.ContainsKey(uniqueID))
            {
                tooltip = msToolTipsDic[uniqueID];
            }

            return tooltip;
        }

        /// <summary>
        /// Appended directly to the culture folder name, so it carries its own leading and trailing
        /// separators.
        /// </summary>
        const string ConfigSubFolder = "\\Configuration\\ToolTips\\";
        private static XmlDocument msToolTipsDoc = null;
        private static Dictionary<string, FullToolTip> msToolTipsDic = new Dictionary<string, FullToolTip>();

        public static void Initialize() 
        {
            msToolTipsDoc = new XmlDocument();
            // A null resolver stops the loader from fetching external resources, such as
            // referenced DTDs, while it reads the file.
            msToolTipsDoc.XmlResolver = null;
            FileInfo info = new FileInfo(ConfigurationFolder + "ToolTips.xaml");
            // A missing file leaves the dictionary unchanged. Any exception from Load is
            // swallowed, and the DocumentElement check below then decides whether parsing goes
            // ahead.
            try
            {
                if (info.Exists)
                {
                    msToolTipsDoc.Load(info.FullName);
                }
                else
                {
                    return;
                }
            }
            catch (System.Exception)
            {                
            }
            if (msToolTipsDoc == null)
            {
                return;
            }           

            if (msToolTipsDoc.DocumentElement != null)
            {
                XmlNode root = msToolTipsDoc.DocumentElement;
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Only direct children with this exact qualified name are read, and only those
                    // that carry an x:Key attribute are stored.
                    if (node.Name == "src:RibbonToolTip")
                    {
                        FullToolTip tooltip = new FullToolTip();
                        if (node.Attributes != null)
                        {
                            XmlAttribute xa = node.Attributes["x:Key"];
                            if (xa != null)
                            {
                                string xkey = xa.Value;
                                foreach (XmlAttribute attribute in node.Attributes)
                                {                                    
                                    // Every attribute goes through Parse, including x:Key itself,
                                    // which matches no case and is ignored.
                                    Parse(tooltip, attribute.Name.ToString(), attribute.Value);                                    
                                }
                                foreach (XmlNode nodeLoop in node.ChildNodes)
                                {
                                    // Text nodes report the name #text, so loose text inside the
                                    // element becomes Content; element children go to the XmlNode
                                    // overload.
                                    if (nodeLoop is XmlText)
                                    {
                                        Parse(tooltip, nodeLoop.Name.ToString(), nodeLoop.Value);
                                    }
                                    else
                                    {
                                        Parse(tooltip, nodeLoop.Name.ToString(), nodeLoop);
                                    }
                                }
                                // Dictionary.Add throws on a key that is already present. A
                                // duplicate x:Key in the file, or a second Initialize call,
                                // therefore ends loading with an exception that the try above does
                                // not catch.
                                msToolTipsDic.Add(xkey, tooltip);
                            }
                        }
                    }
                }
            }            
        }        

        /// <summary>
        /// Reverse lookup by a linear scan that compares with ==; returns string.Empty when the
        /// tooltip is not in the dictionary.
        /// </summary>
        public static string GetRibbonControlId(FullToolTip tooltip)
        {
            foreach (System.Collections.Generic.KeyValuePair<string, FullToolTip> kvp in msToolTipsDic)
            {                
                if (kvp.Value == tooltip)
                {                    
                    return kvp.Key;
                }
            }

            return string.Empty;
        }

        public static string ConfigurationFolder
        {
            get
            {
                string appPath = Autodesk.Catalyst.Components.Core.Utility.Configuration.ApplicationLocation.FullName;
                string culturePath = LocalizationUtils.CurrentUICulture.Name;

                // For a UI culture named en-US, this gives the application folder, then
                // \en-US\Configuration\ToolTips\.
                return appPath + "\\" + culturePath + ConfigSubFolder;
            }
        }

        /// <summary>
        /// For ExpandedContent, each closing-then-opening TextBlock pair is replaced by a line
        /// break. So &lt;TextBlock&gt;a&lt;/TextBlock&gt; &lt;TextBlock&gt;b&lt;/TextBlock&gt;
        /// becomes one block whose text is a, CRLF, b. Other elements pass their InnerText
        /// unchanged.
        /// </summary>
        static void Parse(FullToolTip tooltip, string name, XmlNode xnode)
        {
            if (name == "src:RibbonToolTip.ExpandedContent")
            {
                string content = xnode.InnerXml;
                string regex = @"</TextBlock>\s*<TextBlock>";
                if (System.Text.RegularExpressions.Regex.IsMatch(content, regex,
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline))
                {
                    content = System.Text.RegularExpressions.Regex.Replace(content, regex, "\r\n",
                              System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
                    // This rewrites the node inside the loaded document.
                    xnode.InnerXml = content;
                }                
            }
            Parse(tooltip, name, xnode.InnerText);
        }

        static void Parse(FullToolTip tooltip, string name, string value)
        {           
            switch (name)
            {                
                case "Title":
                    tooltip.Title = value;
                    break;
                case "#text":
                    tooltip.Content = value;
                    break;
                // Each TextBlock value is appended to any existing string content on a new line:
                // Content Open followed by TextBlock file gives Open, CRLF, file.
                case "TextBlock":                    {
                        string t = tooltip.Content as string;
                        if (t != null && t.Length > 0)
                        {
                            t = t + "\r\n" + value;
                        }
                        else
                        {
                            t = value;
                        }
                        tooltip.Content = t;
                        break;
                    }
                case "Content":
                    tooltip.Content = value;
                    break;
                case "src:RibbonToolTip.CustomContent":
                    tooltip.CustomContent = value;
                    break; 
                case "IsHelpEnabled":
                    // bool.Parse throws FormatException for anything other than true or false
                    // (case is ignored). That exception escapes Initialize, because the call sits
                    // outside its try.
                    tooltip.IsHelpEnabled = bool.Parse(value);
                    break;
                case "Image":
                    // Image and video paths are taken relative to the culture's tooltip folder.
                    tooltip.ImageUri = ConfigurationFolder + value;
                    break;
                case "ExpandedImage":
                    tooltip.ExpandedImageUri = ConfigurationFolder + value;
                    break;
                case "ExpandedVideo":
                    tooltip.ExpandedVideo = ConfigurationFolder + value;
                    break;
                case "HelpSource":
                    // Help files resolve against the application folder instead, and a file that
                    // does not exist leaves HelpSource unset.
                    FileInfo helpFile = new FileInfo(Autodesk.Catalyst.Components.Core.Utility.Configuration.ApplicationLocation.FullName + "\\" + value);
                    if (helpFile.Exists == true)
                    {
                        tooltip.HelpSource = new Uri(helpFile.FullName, UriKind.Absolute);
                    }
                    break;               
                case "HelpTopic":
                    tooltip.HelpTopic = value;
                    break;
                case "src:RibbonToolTip.ExpandedContent":
                    tooltip.ExpandedContent = value;
                    break;                                        
                case "IsProgressive":
                    tooltip.IsProgressive = bool.Parse(value);
                    break;                
                case "Command":
                    tooltip.Command = value;
                    break;
                case "Shortcut":
                    tooltip.Shortcut = value;
                    break;
                case "Mouse":
                    tooltip.Mouse = value;
                    break;
                case "StatusText":
                    tooltip.StatusText = value;
                    break;
            }
        }            
    }
}
