namespace Autodesk.InventorBuilder
{
    /// <summary>
    /// Static and internal, so it cannot be instantiated, and its constants are visible only inside
    /// this assembly and any friend assemblies.
    /// </summary>
    internal static class VersionInfo
    {
        /// <summary>
        /// Uses the four-part major.minor.build.revision form that System.Version parses. As a
        /// const, its value is fixed when the code that uses it is built.
        /// </summary>
        public const string AssemblyVersion = "17.0.13800.0000";

        //1996 or earlier release
        public const string CopyRightFrom1996 = "Copyright © 1996–2012 Autodesk, Inc.";

        //1997 release
        public const string CopyRightFrom1997 = "Copyright © 1997–2012 Autodesk, Inc.";

        //1998 release
        public const string CopyRightFrom1998 = "Copyright © 1998–2012 Autodesk, Inc.";

        //1999 release
        public const string CopyRightFrom1999 = "Copyright © 1999–2012 Autodesk, Inc.";

        //2000 release
        public const string CopyRightFrom2000 = "Copyright © 2000–2012 Autodesk, Inc.";

        //2001 release
        public const string CopyRightFrom2001 = "Copyright © 2001–2012 Autodesk, Inc.";

        //2002 release
        public const string CopyRightFrom2002 = "Copyright © 2002–2012 Autodesk, Inc.";

        //2003 release
        public const string CopyRightFrom2003 = "Copyright © 2003–2012 Autodesk, Inc.";

        //2004 release
        public const string CopyRightFrom2004 = "Copyright © 2004–2012 Autodesk, Inc.";

        //2005 release
        public const string CopyRightFrom2005 = "Copyright © 2005–2012 Autodesk, Inc.";

        //2006 release
        public const string CopyRightFrom2006 = "Copyright © 2006–2012 Autodesk, Inc.";

        //2007 release
        public const string CopyRightFrom2007 = "Copyright © 2007–2012 Autodesk, Inc.";

        //2008 release
        public const string CopyRightFrom2008 = "Copyright © 2008–2012 Autodesk, Inc.";

        //2009 release
        public const string CopyRightFrom2009 = "Copyright © 2009–2012 Autodesk, Inc.";

        //2010 release
        public const string CopyRightFrom2010 = "Copyright © 2010–2012 Autodesk, Inc.";

        //2011 release
        public const string CopyRightFrom2011 = "Copyright © 2011–2012 Autodesk, Inc.";

        //2012 release
        public const string CopyRightFrom2012 = "Copyright © 2012 Autodesk, Inc.";
    }
}
