namespace Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Properties
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class MarkingMenuRes
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal MarkingMenuRes()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Properties.MarkingMenuRes", typeof(MarkingMenuRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string IDS_Label_Cancel
        {
            get { return ResourceManager.GetString("IDS_Label_Cancel", resourceCulture); }
        }

        public static string IDS_Label_ContextMenu
        {
            get { return ResourceManager.GetString("IDS_Label_ContextMenu", resourceCulture); }
        }

        public static string IDS_Label_OK
        {
            get { return ResourceManager.GetString("IDS_Label_OK", resourceCulture); }
        }

        public static string IDS_Label_RepeatLast
        {
            get { return ResourceManager.GetString("IDS_Label_RepeatLast", resourceCulture); }
        }

        public static string MarkingMenuStructConfig
        {
            get { return ResourceManager.GetString("MarkingMenuStructConfig", resourceCulture); }
        }

        public static string MarkingMenuStructureXsd
        {
            get { return ResourceManager.GetString("MarkingMenuStructureXsd", resourceCulture); }
        }
    }
}
