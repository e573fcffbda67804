// Stand-in for the ribbon library: an item of the ribbon model (button, combo, separator, ...).
using System;
using System.Windows;
using System.Windows.Media;

namespace Autodesk.Windows
{
    public class RibbonItem : RibbonObject
    {
        public string Id { get { return Get<string>("Id"); } set { Set("Id", value); } }
        public string UID { get { return Get<string>("UID"); } set { Set("UID", value); } }
        public string Text { get { return Get<string>("Text"); } set { Set("Text", value); } }
        public string TextOverride { get { return Get<string>("TextOverride"); } set { Set("TextOverride", value); } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
        public string KeyTip { get { return Get<string>("KeyTip"); } set { Set("KeyTip", value); } }
        public string HelpTopic { get { return Get<string>("HelpTopic"); } set { Set("HelpTopic", value); } }
        public object ToolTip { get { return Get<object>("ToolTip"); } set { Set("ToolTip", value); } }
        public bool IsToolTipEnabled { get { return Get("IsToolTipEnabled", true); } set { Set("IsToolTipEnabled", value); } }
        public ImageSource Image { get { return Get<ImageSource>("Image"); } set { Set("Image", value); } }
        public ImageSource LargeImage { get { return Get<ImageSource>("LargeImage"); } set { Set("LargeImage", value); } }
        public bool ShowText { get { return Get("ShowText", true); } set { Set("ShowText", value); } }
        public bool ShowImage { get { return Get("ShowImage", true); } set { Set("ShowImage", value); } }
        public bool IsVisible { get { return Get("IsVisible", true); } set { Set("IsVisible", value); } }
        public bool IsEnabled { get { return Get("IsEnabled", true); } set { Set("IsEnabled", value); } }
        public RibbonItemSize Size { get { return Get("Size", RibbonItemSize.Standard); } set { Set("Size", value); } }
        public System.Windows.Controls.Orientation Orientation { get { return Get("Orientation", System.Windows.Controls.Orientation.Horizontal); } set { Set("Orientation", value); } }
        public double Width { get { return Get("Width", double.NaN); } set { Set("Width", value); } }
        public double MinWidth { get { return Get("MinWidth", 0.0); } set { Set("MinWidth", value); } }

        /// <summary>
        /// The quick access toolbar and the persistence name items by this cookie, made by the
        /// component manager's cookie generator.
        /// </summary>
        public string Cookie
        {
            get { return ComponentManager.CookieGenerator == null ? null : ComponentManager.CookieGenerator.GenerateCookie(this); }
        }

        /// <summary>
        /// Replaces a tooltip named by a UriKey with the resource it names.
        /// </summary>
        public void ResolveToolTip()
        {
            UriKey key = ToolTip as UriKey;
            if (key != null)
                ToolTip = new ResourceDictionary { Source = key.Uri }[key.Key];
        }

        /// <summary>
        /// The tooltip content: the resolved tooltip, else the application's resource keyed by the
        /// item's id.
        /// </summary>
        public object ToolTipResolver
        {
            get
            {
                ResolveToolTip();
                if (ToolTip == null && Id != null && Application.Current != null)
                    return Application.Current.TryFindResource(Id);
                return ToolTip;
            }
        }

        public virtual void CopyFrom(RibbonItem source)
        {
            CopyValuesFrom(source);
        }

        /// <summary>
        /// A new item of the same type with the same values.
        /// </summary>
        public RibbonItem Clone()
        {
            RibbonItem clone = (RibbonItem)Activator.CreateInstance(GetType());
            clone.CopyFrom(this);
            return clone;
        }
    }
}
