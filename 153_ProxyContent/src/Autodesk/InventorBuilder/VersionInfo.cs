namespace Autodesk.InventorBuilder
{
    /// <summary>
    /// The assembly wide version number is defined here. This is part of the assembly identity and
    /// should rarely change. This version number is used by the frameworks for referencing and
    /// versioning but is not the deprecated AddIn "version" or what you would see in Windows
    /// Explorer. For that, see the AssemblyInformationalVersion property.
    /// </summary>
    static class VersionInfo
    {
        /// <summary>
        /// For our purposes (assembly resolution) we use a 4 digit version build where the last 4 digits represent the build number.
        /// </summary>
        public const string AssemblyVersion = "17.0.13800.0000";

        /// <summary>
        /// One string per starting year so each assembly can reference the range matching when it
        /// was first released; all ranges end in the same year.
        /// </summary>
        public const string CopyRightFrom1996 = "Copyright © 1996–2012 Autodesk, Inc.";
        public const string CopyRightFrom1997 = "Copyright © 1997–2012 Autodesk, Inc.";
        public const string CopyRightFrom1998 = "Copyright © 1998–2012 Autodesk, Inc.";
        public const string CopyRightFrom1999 = "Copyright © 1999–2012 Autodesk, Inc.";
        public const string CopyRightFrom2000 = "Copyright © 2000–2012 Autodesk, Inc.";
        public const string CopyRightFrom2001 = "Copyright © 2001–2012 Autodesk, Inc.";
        public const string CopyRightFrom2002 = "Copyright © 2002–2012 Autodesk, Inc.";
        public const string CopyRightFrom2003 = "Copyright © 2003–2012 Autodesk, Inc.";
        public const string CopyRightFrom2004 = "Copyright © 2004–2012 Autodesk, Inc.";
        public const string CopyRightFrom2005 = "Copyright © 2005–2012 Autodesk, Inc.";
        public const string CopyRightFrom2006 = "Copyright © 2006–2012 Autodesk, Inc.";
        public const string CopyRightFrom2007 = "Copyright © 2007–2012 Autodesk, Inc.";
        public const string CopyRightFrom2008 = "Copyright © 2008–2012 Autodesk, Inc.";
        public const string CopyRightFrom2009 = "Copyright © 2009–2012 Autodesk, Inc.";
        public const string CopyRightFrom2010 = "Copyright © 2010–2012 Autodesk, Inc.";
        public const string CopyRightFrom2011 = "Copyright © 2011–2012 Autodesk, Inc.";
        /// <summary>
        /// Single-year form, since the start and end year are the same.
        /// </summary>
        public const string CopyRightFrom2012 = "Copyright © 2012 Autodesk, Inc.";
    }
}
