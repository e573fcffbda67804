namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Properties
{
    /// <summary>
    /// The select-other fly-out's labels, looked up in SelectOtherRes.resx (also read by the misc commands'
    /// tag search for the protrusion and depression labels).
    /// </summary>
    public class SelectOtherRes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal SelectOtherRes()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Properties.SelectOtherRes", typeof(SelectOtherRes).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protrusion.
        /// </summary>
        public static string IDS_Label_Protrusion
        {
            get { return ResourceManager.GetString("IDS_Label_Protrusion"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Depression.
        /// </summary>
        public static string IDS_Label_Depression
        {
            get { return ResourceManager.GetString("IDS_Label_Depression"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tangent Chain.
        /// </summary>
        public static string IDS_Label_TangentChain
        {
            get { return ResourceManager.GetString("IDS_Label_TangentChain"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Face.
        /// </summary>
        public static string IDS_Label_Face
        {
            get { return ResourceManager.GetString("IDS_Label_Face"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edge.
        /// </summary>
        public static string IDS_Label_Edge
        {
            get { return ResourceManager.GetString("IDS_Label_Edge"); }
        }
    }
}
