using System;
using System.IO;
using System.Reflection;
using System.Resources;

namespace StyleControlLibrary
{
    // Common methods used throughout the library.

    public class StyleLibraryCommon
    {

        public enum StyleManagementStatusEnum
        {
            ManagementOff,
            ManagementReadOnly,
            ManagementOn
        }

        public enum StyleLibraryFilesStatusEnum
        {
            None,
            AllReadOnly,
            AllWritable
        }

        /// <summary>
        /// Looks up resources named StyleControlLibrary.Resources that are embedded in this
        /// assembly.
        /// </summary>
        public static ResourceManager StyleResources = new ResourceManager("StyleControlLibrary.Resources", Assembly.GetExecutingAssembly());

        //methods:

        //given a project path, determine if the project project is controlling its styles folder
        //as read/only, read/write, or off

        //false on any read/only attrib.  Should also return status not managed for
        //non existent folders
        public static StyleManagementStatusEnum GetStyleManagementStatus(ref string projectPath)
        {
            StyleManagementStatusEnum returnVal;
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            try
            {
                // A missing project file reports ManagementOff instead of failing.
                if (!File.Exists(projectPath))
                {
                    returnVal = StyleManagementStatusEnum.ManagementOff;
                    return returnVal;
                }

                int lOptions;
                string path = "";
                // GetIpjFile returns null when no project matches. The call below then throws, and
                // the catch turns that into ManagementOff.
                IPJPROJECTTREELib.IIpjFile localIpjFile = GetIpjFile(ref projectPath);
                localIpjFile.GetStylesFolder(IPJPROJECTTREELib.IpjFileGetFolderOptions.kActiveStylesFolder, out path, out lOptions);

                bool isFileBased;
                bool hasReadOnlyAttrib;
                // Bit 4 of the returned options marks a file-based styles folder, and bit 2 marks
                // it read-only; only these two bits are checked.
                if ((lOptions & 4) == 4)
                    isFileBased = true;
                else
                    isFileBased = false;
                if ((lOptions & 2) == 2)
                    hasReadOnlyAttrib = true;
                else
                    hasReadOnlyAttrib = false;

                // Management counts as on only for a file-based folder. A folder that is not
                // file-based is Off whatever its read-only bit says.
                if (isFileBased & !hasReadOnlyAttrib)
                {
                    returnVal = StyleManagementStatusEnum.ManagementOn;
                    return returnVal;
                }
                else if (isFileBased & hasReadOnlyAttrib)
                {
                    returnVal = StyleManagementStatusEnum.ManagementReadOnly;
                    return returnVal;
                }
                else
                {
                    returnVal = StyleManagementStatusEnum.ManagementOff;
                }
            }
            catch (System.Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                returnVal = StyleManagementStatusEnum.ManagementOff;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }

            return returnVal;
            
        }

        // Given a position to a style library directory, determine if the library is read-only, 
        // readable, or writable by looking at of the set of the file read-only tags in the library.

        // Keep in mind of getting the correct path.  For project style libraries it's in the $Styles folder
        // not the root (but the path will be specified I think)
        public static StyleLibraryFilesStatusEnum GetStyleLibraryFilesStatus(ref string styleLibraryDirectory)
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            int dirFiles = 0;
            bool roEncountered = false;
            StyleLibraryFilesStatusEnum returnVal;

            try
            {
                // The caller's variable is changed through ref, so the caller keeps the path
                // without its trailing separator.
                styleLibraryDirectory = styleLibraryDirectory.TrimEnd(new[] { Path.DirectorySeparatorChar });
                if (!Directory.Exists(styleLibraryDirectory))
                {
                    returnVal = StyleLibraryFilesStatusEnum.None;
                    return returnVal;
                }

                string file;
                // Only files named like the template library's collections are examined. Other
                // files in the folder are ignored.
                System.Collections.IEnumerator i = Autodesk.JalbeMex.StyleManager.StyleLibrary.TemplateStyleLibrary.StyleCollections.GetEnumerator();
                while (i.MoveNext())
                {
                    Autodesk.JalbeMex.StyleManager.StyleCollection c = (Autodesk.JalbeMex.StyleManager.StyleCollection)i.Current;

                    file = Path.Combine(styleLibraryDirectory, System.IO.Path.GetFileName(c.Path));

                    if (File.Exists(file))
                    {
                        ++dirFiles;
                        if ((File.GetAttributes(file) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            roEncountered = true;
                        }
                    }
                }
                // IEnumerator does not always implement IDisposable, so Dispose is called only
                // when it is available.
                if (i is IDisposable) (i as IDisposable).Dispose();


                // A folder with none of the expected files reports None rather than AllWritable.
                if (dirFiles == 0)
                {
                    returnVal = StyleLibraryFilesStatusEnum.None;
                    return returnVal;
                }
                else if (roEncountered)
                {
                    returnVal = StyleLibraryFilesStatusEnum.AllReadOnly;
                    return returnVal;
                }
                else
                {
                    returnVal = StyleLibraryFilesStatusEnum.AllWritable;
                }
            }
            catch (System.Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                // Errors such as denied access are reported as None, which callers treat as not
                // writable.
                returnVal = StyleLibraryFilesStatusEnum.None;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }

            return returnVal;
            
        }
        
        // Given a project path, return the associated Style Library directory
        public static string GetStyleLibraryDirectory(ref string projectPath)
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            string returnVal;
                
            try
            {
                if (!File.Exists(projectPath))
                {
                    returnVal = string.Empty;
                    return returnVal;
                }

                int lOptions;
                string path = string.Empty;
                IPJPROJECTTREELib.IIpjFile localIpjFile = GetIpjFile(ref projectPath);
                localIpjFile.GetStylesFolder(IPJPROJECTTREELib.IpjFileGetFolderOptions.kActiveStylesFolder, out path, out lOptions);
                // Returns an empty string when the project file is missing or an error occurs, so
                // callers need to check for an empty path.
                returnVal = path.TrimEnd(Path.DirectorySeparatorChar);
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                returnVal = string.Empty;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }

            return returnVal;
            
        }

        // this method is used by other methods in this library, it will return the IPJ file object specified
        // by the path to the project file.

        //Because this returns a COM object, C# doesn't handle different methods of 
        //COM invocation (which is done on the object, automation or lateBinding).
        //It will chose to use the "vtable interface" which is the default, and
        //may result in a vtable interface not supported error.  To get around this
        //one can use reflection to invoke properties and methods and get/set values.

        public static IPJPROJECTTREELib.IpjFile GetIpjFile(ref string projectPath)
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            IPJPROJECTTREELib.IpjFile returnVal;
            try
            {
                IPJPROJECTTREELib.IpjFile currProject;
                // Each call creates a new project list control and searches all of its files for
                // one matching the path.
                IPJPROJECTLISTLib.IpjProjectListCtrl ctrl = new IPJPROJECTLISTLib.IpjProjectListCtrlClass();
                int i = 0;
                // Takes FileCount minus one as the last index. An empty list gives -1, so the loop
                // never runs and the result is null.
                int j = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(
                    Microsoft.VisualBasic.CompilerServices.Operators.SubtractObject(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(ctrl.FileList, null, "FileCount", new object[] { }, null, null, null), 1));

                for (i = 0; i <= j; i++)
                {
                    var arguments = new object[] { i };
                    var copyBack = new bool[] { true };
                    // The last argument allows GetFileAt to write back through its parameter; i is
                    // then updated from that value, which can change where the loop goes next.
                    object result = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(ctrl.FileList, null, "GetFileAt", arguments, null, null, copyBack);
                    if (copyBack[0])
                    {
                        i = (int)Microsoft.VisualBasic.CompilerServices.Conversions.ChangeType(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(arguments[0]), typeof(int));
                    }

                    currProject = (IPJPROJECTTREELib.IpjFile)result;

                    //  get the path for the currProject
                    //  1) remove the trailing slash off of both
                    //  2) do a string compare (case-insensitive)
                    projectPath = projectPath.TrimEnd(Path.DirectorySeparatorChar);
                    string prjPath = currProject.PathName;
                    prjPath = prjPath.TrimEnd(Path.DirectorySeparatorChar);

                    // Paths are compared ignoring case, after trailing separators are removed on
                    // both sides.
                    if (System.String.Compare(projectPath, prjPath, true) == 0)
                    {
                        //  3) assign the currProject to returnVal
                        returnVal = currProject;
                        return returnVal;
                    }
                }

                returnVal = null;
            }
            catch (System.Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                returnVal = null;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }

            return returnVal;
            
        }
    }
}
