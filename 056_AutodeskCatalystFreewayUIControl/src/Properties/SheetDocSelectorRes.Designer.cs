namespace Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class SheetDocSelectorRes
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal SheetDocSelectorRes()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Properties.SheetDocSelectorRes", typeof(SheetDocSelectorRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up a localized string for the model item name.
        /// </summary>
        public static string IDS_MODEL
        {
            get
            {
                return ResourceManager.GetString("IDS_MODEL", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string for the layout item text.
        /// </summary>
        public static string IDS_SHEET_SELECTOR_ITEM_LAYOUT_TEXT
        {
            get
            {
                return ResourceManager.GetString("IDS_SHEET_SELECTOR_ITEM_LAYOUT_TEXT", resourceCulture);
            }
        }
    }
}
