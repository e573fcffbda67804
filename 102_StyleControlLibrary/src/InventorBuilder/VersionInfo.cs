namespace StyleControlLibrary.InventorBuilder {
    internal class VersionInfo {
        /// <summary>
        /// The private constructor blocks instances; the members are constants, so they are read
        /// through the type name.
        /// </summary>
        private VersionInfo() {
        }
        /// <summary>
        /// Const values are compiled into each assembly that references them, so changing one
        /// requires rebuilding those callers.
        /// </summary>
        public const string AssemblyVersion = "17.0.13800.0000";
        public const string CopyRightFrom2004 = "Copyright © 2004–2012 Example Software Ltd.";
        public const string CopyRightFrom2005 = "Copyright © 2005–2012 Example Software Ltd.";
        public const string CopyRightFrom2006 = "Copyright © 2006–2012 Example Software Ltd.";
        public const string CopyRightFrom2007 = "Copyright © 2007–2012 Example Software Ltd.";
        public const string CopyRightFrom2008 = "Copyright © 2008–2012 Example Software Ltd.";
        public const string CopyRightFrom2009 = "Copyright © 2009–2012 Example Software Ltd.";
    }
}
