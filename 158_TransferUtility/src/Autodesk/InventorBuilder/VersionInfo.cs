using System.Reflection;

namespace Autodesk.InventorBuilder
{
    internal static class VersionInfo
    {
        /// <summary>
        /// Because it is a const string, its value is copied into each compiled use, so changing it
        /// takes effect only after recompiling.
        /// </summary>
        public const string AssemblyVersion = "17.0.13800.0000";
        /// <summary>
        /// Each notice is complete text, so callers pick a constant by its starting year instead of
        /// building the range themselves.
        /// </summary>
        public const string CopyRightFrom1996 = "Copyright © 1996–2012 Example Software Corp.";
        public const string CopyRightFrom1997 = "Copyright © 1997–2012 Example Software Corp.";
        public const string CopyRightFrom1998 = "Copyright © 1998–2012 Example Software Corp.";
        public const string CopyRightFrom1999 = "Copyright © 1999–2012 Example Software Corp.";
        public const string CopyRightFrom2000 = "Copyright © 2000–2012 Example Software Corp.";
        public const string CopyRightFrom2001 = "Copyright © 2001–2012 Example Software Corp.";
        public const string CopyRightFrom2002 = "Copyright © 2002–2012 Example Software Corp.";
        public const string CopyRightFrom2003 = "Copyright © 2003–2012 Example Software Corp.";
        public const string CopyRightFrom2004 = "Copyright © 2004–2012 Example Software Corp.";
        public const string CopyRightFrom2005 = "Copyright © 2005–2012 Example Software Corp.";
        public const string CopyRightFrom2006 = "Copyright © 2006–2012 Example Software Corp.";
        public const string CopyRightFrom2007 = "Copyright © 2007–2012 Example Software Corp.";
        public const string CopyRightFrom2008 = "Copyright © 2008–2012 Example Software Corp.";
        public const string CopyRightFrom2009 = "Copyright © 2009–2012 Example Software Corp.";
        public const string CopyRightFrom2010 = "Copyright © 2010–2012 Example Software Corp."; 
        public const string CopyRightFrom2011 = "Copyright © 2011–2012 Example Software Corp.";  
        /// <summary>
        /// Unlike the others, this notice has no range because its start and end years are the
        /// same.
        /// </summary>
        public const string CopyRightFrom2012 = "Copyright © 2012 Example Software Corp.";

    }

}
