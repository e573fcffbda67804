/*
 * Reports whether the drawing file named on the Windows clipboard contains 2D or 3D geometry. Each
 * query reads the clipboard for a format whose registered name starts with "AutoCAD.", takes a
 * .dwg path from that format's data, and asks FIRealDwg about the file only when its last write
 * time differs from the cached one. Both flags are refreshed together and share mModifiedTime, so
 * a call to either method also updates the cached answer for the other.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Util
{
    using System;
    using System.Drawing.Imaging;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.IO;

    using Autodesk.Catalyst.Components.Core.Win32;
    using Autodesk.Catalyst.Freeway.Components.FIDwg;

    public class AutoCADGeometryUti
    {
        public static string mAutoCADFilePath = String.Empty;
        public static DateTime mModifiedTime = DateTime.MinValue;
        private static bool mHasAutoCAD2DGeometry = false;
        private static bool mHasAutoCAD3DGeometry = false;
       
        public static bool HasAutoCAD2DGeometry()
        {
            // The path is read from the clipboard on every call; if no AutoCAD clipboard format is
            // found, the path stays empty and the method returns false.
            GetAutoCADFilePath();
            if (String.IsNullOrEmpty(mAutoCADFilePath))
                return false;

            FileInfo info = new FileInfo(mAutoCADFilePath);
            DateTime latestModDate = info.LastWriteTime;
            // An unchanged write time means the cached flags are returned without opening the
            // drawing again.
            if (!mModifiedTime.Equals(latestModDate))
            {
                mModifiedTime = latestModDate;
                mHasAutoCAD2DGeometry = FIRealDwg.Has2DGeometry(mAutoCADFilePath);
                mHasAutoCAD3DGeometry = FIRealDwg.Has3DGeometry(mAutoCADFilePath);
            }
            return mHasAutoCAD2DGeometry;
        }

        public static bool HasAutoCAD3DGeometry()
        {
            GetAutoCADFilePath();
            if (String.IsNullOrEmpty(mAutoCADFilePath))
                return false;

            FileInfo info = new FileInfo(mAutoCADFilePath);
            DateTime latestModDate = info.LastWriteTime;
           
            if (!mModifiedTime.Equals(latestModDate))
            {
                mModifiedTime = latestModDate;
                mHasAutoCAD2DGeometry = FIRealDwg.Has2DGeometry(mAutoCADFilePath);
                mHasAutoCAD3DGeometry = FIRealDwg.Has3DGeometry(mAutoCADFilePath);
            }
            return mHasAutoCAD3DGeometry;
        }

        private static void GetAutoCADFilePath()
        {
            // Cleared first so that a failed clipboard open or a missing format leaves the path
            // empty.
            mAutoCADFilePath = String.Empty;

            if (!User32.OpenClipboard(IntPtr.Zero))
                return;

            try
            {

            StringBuilder buf = new StringBuilder(255);
            // Enumeration starts with 0 and ends when EnumClipboardFormats returns 0; the first
            // format whose name starts with the prefix wins.
            for (uint format = User32.EnumClipboardFormats(0); format > 0; format = User32.EnumClipboardFormats(format))
            {
                // Predefined formats have no registered name and return length 0, so they are
                // skipped.
                int length = User32.GetClipboardFormatName(format, buf, 255);
                if (length > 0)
                {
                    if (buf.ToString().StartsWith("AutoCAD."))
                    {
                        // Up to 255 ANSI characters are read from the format's data handle and
                        // reduced to a path.
                        String path = ConvertStringToPath(Marshal.PtrToStringAnsi(User32.GetClipboardData(format), 255));
                        mAutoCADFilePath = (path == null) ? String.Empty : path;
                        break;
                    }
                }
            }
            }
            finally
            {
                // The clipboard is closed even if reading throws, because while it is open other
                // programs cannot use it.
                User32.CloseClipboard();
            }
        }

        private static string GetStringFromMemoryStream(MemoryStream memoryStream)
        {
            // Null or empty streams give null. Otherwise the stream is rewound and read as UTF-16,
            // and disposing the reader also closes the stream.
            if (memoryStream == null || memoryStream.Length == 0L)
                return null;

            memoryStream.Flush();
            memoryStream.Position = 0L;

            using (StreamReader reader = new StreamReader(memoryStream, Encoding.Unicode))
                return reader.ReadToEnd();
        }

        private static string ConvertStringToPath(string str)
        {
            if (String.IsNullOrEmpty(str))
                return null;

            string path = string.Empty;
            StringBuilder sb = new StringBuilder();
            // NUL characters are dropped so that padding in the raw data does not end up inside
            // the path.
            foreach (char i in str)
            {
                if (i != '\0')
                    sb.Append(i);
            }
            string s = sb.ToString();

            // Cuts the text just after the first ".dwg", matched regardless of case. For example,
            // "D:/site.DWG" followed by other characters becomes "D:/site.DWG", and text without
            // ".dwg" gives null.
            int index = s.ToLower().IndexOf(".dwg");
            if (index < 0)
                return null;
            path = s.Substring(0, index + 4);
            return path;
        }

    }
}
