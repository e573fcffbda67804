/*
 * Keeps shared registries of style libraries and UI resources for the whole process, filled once
 * by the static constructor the first time the class is used. The constructor walks every project
 * in the project list control, asks each for its styles folder and passes the project name and
 * folder to AddNamedStyleLibrary. That method loads each distinct folder once into
 * AllStyleLibraries and records a project-to-library pairing in StyleLibraryNameMap.
 * GetStyleLibrary looks up loaded libraries by path, ignoring case. AddNamedUserStyleLibrary
 * registers a user folder the same way and also hands it to the style library combo box.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using IPJPROJECTLISTLib;
using IPJPROJECTTREELib;
using System;
using Inventor;
using System.IO;

namespace Autodesk.JalbeMex.StyleManager
{
    public class StyleManager
    {
        /// <summary>
        /// Localized strings come from here; the private SafeLoadString and Utilities.HelpFileName
        /// both read it through the StyleResources property.
        /// </summary>
        static ResourceManager _styleResources = new ResourceManager("Autodesk.JalbeMex.StyleManager.Resources", System.Reflection.Assembly.GetExecutingAssembly());
        static ResourceManager _iconResources = new ResourceManager("Autodesk.JalbeMex.StyleManager.Icons", System.Reflection.Assembly.GetExecutingAssembly());
        static OpenDialog _openDialog = new OpenDialog();
        /// <summary>
        /// Pairs each project name with a library path; the entry whose project name equals the
        /// localized default literal is put at index 0 and all others follow in the order they were
        /// added.
        /// </summary>
        static ArrayList _styleLibraryNameMap = new ArrayList();
        /// <summary>
        /// One StyleLibrary per normalized folder path; several projects that share a folder share
        /// one loaded library but each gets its own map entry.
        /// </summary>
        static ArrayList _allStyleLibraries = new ArrayList();
        private static ImageList _icons = new ImageList();

        #region " Properties "
        public static ResourceManager StyleResources
        {
            get
            {
                return _styleResources;
            }
        }
        public static OpenDialog OpenDialog
        {
            get
            {
                return _openDialog;
            }
        }
        public static ArrayList StyleLibraryNameMap
        {
            get
            {
                return _styleLibraryNameMap;
            }
        }
        public static ArrayList AllStyleLibraries
        {
            get
            {
                return _allStyleLibraries;
            }
        }
        public static ImageList Icons
        {
            get
            {
                return _icons;
            }
        }
        #endregion

        static StyleManager()
        {
            // This allows the new xp visualstyles to apply to the open/save (browser) dialog box 
            // Must be called before any other windows forms items are actually created
            System.Windows.Forms.Application.EnableVisualStyles();
            if (_allStyleLibraries.Count == 0)
            {
                // Add the style libraries in the project, but to lib map item not the full library
                string sPath = string.Empty;
                int nReturn;
                IpjProjectListCtrlClass projCtrl = new IpjProjectListCtrlClass();
                IPJPROJECTTREELib.IpjFile ipjFile;
                int i, nCount = 0;
                string sProjectName;
                // FileCount is read through late binding, so the member is resolved at run time on
                // the COM file list rather than checked at compile time.
                nCount = Conversions.ToInteger(NewLateBinding.LateGet(projCtrl.FileList, null, "FileCount", new object[0], null, null, null));
                if (nCount > 0)
                {
                    for (i = 0; i <= nCount - 1; i++)
                    {
                        // A failure for one project (cast, folder lookup, library load) is
                        // swallowed so the remaining projects are still registered.
                        try
                        {
                            object[] args = new object[] { i };
                            bool[] copyBack = new bool[] { true };
                            object file = NewLateBinding.LateGet(projCtrl.FileList, null, "GetFileAt", args, null, null, copyBack);
                            // With copyBack set, the late-bound call may write its by-ref argument
                            // back, and the loop index is then taken from that returned value.
                            if (copyBack[0])
                            {
                                i = (int)Conversions.ChangeType(args[0], typeof(int));
                            }
                            ipjFile = (IPJPROJECTTREELib.IpjFile)file;
                            // The styles folder is requested with the kResetToDefaultFolder option
                            // and comes back through sPath; nReturn is not inspected.
                            ipjFile.GetStylesFolder(IPJPROJECTTREELib.IpjFileGetFolderOptions.kResetToDefaultFolder, out sPath, out nReturn);
                            sProjectName = ipjFile.FileName;
                            // Both arguments are passed by ref, so sPath returns in its normalized
                            // form and sProjectName may also come back changed.
                            AddNamedStyleLibrary(ref sProjectName, ref sPath);
                            ipjFile.FileName = sProjectName;
                        }
                        catch
                        {
                        }
                    }
                }
                // Icons are 16x16, loaded from the serialized image stream in the Icons resource
                // set, and magenta pixels are drawn as transparent.
                _icons.ImageSize = new System.Drawing.Size(16, 16);
                _icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(_iconResources.GetObject("StyleCollectionIcons.ImageStream")));
                _icons.TransparentColor = System.Drawing.Color.Magenta;
            }
        }

        /// <summary>
        /// Returns null when either argument is null or empty, when loading a new StyleLibrary
        /// throws, or when the path matches the template library path, which gets no map entry. The
        /// path is rewritten in place, so the caller's variable ends up holding the normalized
        /// form.
        /// </summary>
        public static StyleLibraryNameMapItem AddNamedStyleLibrary(ref string theProjectName, ref string theStyleLibraryPath)
        {
            if (((theProjectName != null) && (theStyleLibraryPath != null)) && ((string.Compare(theProjectName, string.Empty) != 0) && (string.Compare(theStyleLibraryPath, string.Empty) != 0)))
            {
                // Example: with current directory C:\Work, "Styles\" becomes C:\Work\Styles, which
                // matches how GetStyleLibrary compares stored paths.
                theStyleLibraryPath = System.IO.Path.GetFullPath(theStyleLibraryPath).TrimEnd(new char[] { System.IO.Path.DirectorySeparatorChar });
                StyleLibraryNameMapItem item = null;
                if (string.Compare(theStyleLibraryPath, StyleLibrary.TemplateStyleLibraryPath, true) != 0)
                {
                    try
                    {
                        // Only a path not seen before creates a StyleLibrary; a repeat reuses the
                        // loaded one and still gets a map entry below.
                        if (GetStyleLibrary(ref theStyleLibraryPath) == null)
                        {
                            _allStyleLibraries.Add(new StyleLibrary(ref theStyleLibraryPath));
                        }
                    }
                    catch
                    {
                        return null;
                    }
                    item = new StyleLibraryNameMapItem(ref theProjectName, ref theStyleLibraryPath);
                    // The comparison is case-sensitive against the localized default literal; a
                    // match is inserted at the front of the map, everything else is appended.
                    if (string.Compare(theProjectName, SafeLoadString("DefaultLiteral", "", "", "")) == 0)
                    {
                        _styleLibraryNameMap.Insert(0, item);
                    }
                    else
                    {
                        _styleLibraryNameMap.Add(item);
                    }
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// Does nothing and returns null unless the path names an existing directory.
        /// </summary>
        public static StyleLibraryNameMapItem AddNamedUserStyleLibrary(ref string theStyleLibraryPath)
        {
            if ((theStyleLibraryPath != null) && Directory.Exists(theStyleLibraryPath))
            {
                StyleLibraryNameMapItem item;
                string str = SafeLoadString("UserStyleLibraryLiteral", "", "", "");
                // The user library is filed under the localized user-library name. If
                // AddNamedStyleLibrary returns null, the combo box is left untouched.
                item = AddNamedStyleLibrary(ref str, ref theStyleLibraryPath);
                if (item != null)
                {
                    StyleLibraryComboBox.AddStyleLibrary(ref item);
                }
                return item;
            }
            return null;
        }


        /// <summary>
        /// Walks the loaded libraries comparing Path without regard to case and returns the first
        /// match, or null if none. The path is not normalized here, so callers pass the form
        /// produced by AddNamedStyleLibrary. Throws ArgumentNullException for null and
        /// ArgumentException for an empty string.
        /// </summary>
        public static StyleLibrary GetStyleLibrary(ref string theStyleLibraryPath)
        {
            if (theStyleLibraryPath == null)
            {
                throw new ArgumentNullException();
            }
            if (string.Compare(theStyleLibraryPath, string.Empty) == 0)
            {
                throw new ArgumentException();
            }
            IEnumerator enumerator = default(IEnumerator);
            try
            {
                enumerator = _allStyleLibraries.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    StyleLibrary library = (StyleLibrary)enumerator.Current;
                    if (string.Compare(library.Path, theStyleLibraryPath, true) == 0)
                    {
                        return library;
                    }
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    (enumerator as System.IDisposable).Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Supplies the style resource set to Utilities.SafeLoadString; item0 to item2 fill the {0}
        /// to {2} placeholders of the loaded format string.
        /// </summary>
        private static string SafeLoadString(string strName, string item0 = "", string item1 = "", string item2 = "")
        {
            ResourceManager mgr = StyleResources;
            return Utilities.SafeLoadString(ref mgr, ref strName, ref item0, ref item1, ref item2);
        }
    }
}
