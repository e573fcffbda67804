using System;
using System.Collections;
using System.IO;
using System.Resources;

namespace Autodesk.JalbeMex.StyleManager
{
    /// <summary>
    /// A style library folder: one StyleCollection per style file of the template library, whether
    /// the library holds that file yet or not. Versions are judged against the template library.
    /// </summary>
    public class StyleLibrary
    {
        private string _path;
        private ArrayList _styleCollections;
        private static StyleLibrary _templateStyleLibrary;

        public enum VersionStatusEnum
        {
            StyleLibraryFileVersionCurrent,
            StyleLibraryFileVersionOld,
            StyleLibraryFileVersionNew,
            StyleLibraryFileVersionMixed,
            kMatch = StyleLibraryFileVersionCurrent
        }
        public enum ReadWriteStatusEnum
        {
            StyleLibraryPathWritable,
            StyleLibraryPathReadOnly,
            kWritable = StyleLibraryPathWritable
        }

        #region " Properties "
        /// <summary>
        /// The host's template styles, in the "Style Templates" folder of its install path.
        /// </summary>
        public static string TemplateStyleLibraryPath
        {
            get
            {
                string installPath = ((Inventor.ApprenticeServer)Utilities.oApprentice).InstallPath;
                return System.IO.Path.GetFullPath(System.IO.Path.Combine(installPath, "Style Templates")).TrimEnd(new char[] { System.IO.Path.DirectorySeparatorChar });
            }
        }
        /// <summary>
        /// Loaded on first use; null while the template folder is missing.
        /// </summary>
        public static StyleLibrary TemplateStyleLibrary
        {
            get
            {
                string templatePath = TemplateStyleLibraryPath;
                if ((_templateStyleLibrary == null) && Directory.Exists(templatePath))
                {
                    _templateStyleLibrary = new StyleLibrary(ref templatePath);
                }
                return _templateStyleLibrary;
            }
        }
        public string Path
        {
            get
            {
                return _path;
            }
        }
        public ArrayList StyleCollections
        {
            get
            {
                return _styleCollections;
            }
        }
        /// <summary>
        /// Only the style files the library holds count; a library holding none counts as current.
        /// </summary>
        public VersionStatusEnum VersionStatus
        {
            get
            {
                bool older = false;
                bool newer = false;
                bool current = false;
                foreach (StyleCollection styleCollection in _styleCollections)
                {
                    if (File.Exists(styleCollection.Path))
                    {
                        older |= styleCollection.VersionStatus == StyleCollection.VersionStatusEnum.OlderVersion;
                        newer |= styleCollection.VersionStatus == StyleCollection.VersionStatusEnum.NewerVersion;
                        current |= styleCollection.VersionStatus == StyleCollection.VersionStatusEnum.CurrentVersion;
                    }
                }
                if ((older ? 1 : 0) + (newer ? 1 : 0) + (current ? 1 : 0) > 1)
                {
                    return VersionStatusEnum.StyleLibraryFileVersionMixed;
                }
                if (older)
                {
                    return VersionStatusEnum.StyleLibraryFileVersionOld;
                }
                if (newer)
                {
                    return VersionStatusEnum.StyleLibraryFileVersionNew;
                }
                return VersionStatusEnum.StyleLibraryFileVersionCurrent;
            }
        }
        public ReadWriteStatusEnum ReadWriteStatus
        {
            get
            {
                if ((new DirectoryInfo(_path).Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    return ReadWriteStatusEnum.StyleLibraryPathReadOnly;
                }
                foreach (StyleCollection styleCollection in _styleCollections)
                {
                    if (styleCollection.ReadWriteStatus == StyleCollection.ReadWriteStatusEnum.ReadOnlyFiles)
                    {
                        return ReadWriteStatusEnum.StyleLibraryPathReadOnly;
                    }
                }
                return ReadWriteStatusEnum.StyleLibraryPathWritable;
            }
        }
        public bool EditingAllowed
        {
            get
            {
                return (VersionStatus == VersionStatusEnum.StyleLibraryFileVersionCurrent) && (ReadWriteStatus == ReadWriteStatusEnum.StyleLibraryPathWritable);
            }
        }
        public bool MigrationAllowed
        {
            get
            {
                foreach (StyleCollection styleCollection in _styleCollections)
                {
                    if (styleCollection.MigrationAllowed)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public string StatusText
        {
            get
            {
                if (ReadWriteStatus == ReadWriteStatusEnum.StyleLibraryPathReadOnly)
                {
                    return SafeLoadString("StyleLibraryReadOnlyStatus");
                }
                return SafeLoadString("StyleLibrary" + VersionStatus.ToString() + "Status");
            }
        }
        #endregion

        /// <summary>
        /// Throws DirectoryNotFoundException for a missing folder.
        /// </summary>
        public StyleLibrary(ref string thePath)
        {
            _path = System.IO.Path.GetFullPath(thePath).TrimEnd(new char[] { System.IO.Path.DirectorySeparatorChar });
            if (!Directory.Exists(_path))
            {
                throw new DirectoryNotFoundException(_path);
            }
            _styleCollections = new ArrayList();
            StyleLibrary thisLibrary = this;
            // The template library is built from its own files; every other library from the
            // template's file names.
            string[] fileNames;
            if (_templateStyleLibrary == null && string.Compare(_path, TemplateStyleLibraryPath, true) == 0)
            {
                fileNames = Directory.GetFiles(_path, "*.xml");
                Array.Sort(fileNames);
            }
            else
            {
                ArrayList templateCollections = TemplateStyleLibrary.StyleCollections;
                fileNames = new string[templateCollections.Count];
                for (int i = 0; i < fileNames.Length; i++)
                {
                    fileNames[i] = System.IO.Path.Combine(_path, System.IO.Path.GetFileName(((StyleCollection)templateCollections[i]).Path));
                }
            }
            foreach (string fileName in fileNames)
            {
                string collectionPath = fileName;
                _styleCollections.Add(new StyleCollection(ref thisLibrary, ref collectionPath));
            }
            DetectVersionStatus();
        }

        public StyleCollection GetStyleCollection(ref string theInternalName)
        {
            foreach (StyleCollection styleCollection in _styleCollections)
            {
                if (string.Compare(styleCollection.InternalName, theInternalName, true) == 0)
                {
                    return styleCollection;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares the named collection of both libraries; a null library leaves the other as it is.
        /// </summary>
        public static void DetermineDifferences(ref string theInternalName, ref StyleLibrary firstStyleLibrary, ref StyleLibrary secondStyleLibrary)
        {
            if (firstStyleLibrary == null || secondStyleLibrary == null)
            {
                return;
            }
            StyleCollection firstStyleCollection = firstStyleLibrary.GetStyleCollection(ref theInternalName);
            StyleCollection secondStyleCollection = secondStyleLibrary.GetStyleCollection(ref theInternalName);
            if (firstStyleCollection != null && secondStyleCollection != null)
            {
                StyleCollection.DetermineDifferences(ref firstStyleCollection, ref secondStyleCollection);
            }
        }

        public bool ImportStyle(ref Style theStyle, ref bool deepCopy)
        {
            string internalName = theStyle.StyleCollection.InternalName;
            StyleCollection styleCollection = GetStyleCollection(ref internalName);
            bool result = styleCollection.ImportStyle(ref theStyle, ref deepCopy);
            return Save() && result;
        }

        public bool DeleteStyle(ref Style theStyle)
        {
            bool result = theStyle.StyleCollection.DeleteStyle(ref theStyle);
            return Save() && result;
        }

        public bool RenameStyle(ref Style theStyle, ref string theNewName)
        {
            bool result = theStyle.StyleCollection.RenameStyle(ref theStyle, ref theNewName);
            return Save() && result;
        }

        /// <summary>
        /// Brings older style files up to the template's version: a missing file is copied from the
        /// template, an existing one gets the template's version number.
        /// </summary>
        public void Migrate()
        {
            foreach (StyleCollection styleCollection in _styleCollections)
            {
                if (!styleCollection.MigrationAllowed)
                {
                    continue;
                }
                string internalName = styleCollection.InternalName;
                StyleCollection templateCollection = TemplateStyleLibrary.GetStyleCollection(ref internalName);
                if (!File.Exists(styleCollection.Path))
                {
                    File.Copy(templateCollection.Path, styleCollection.Path);
                }
                else
                {
                    System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                    xml.Load(styleCollection.Path);
                    xml.DocumentElement.SetAttribute("Version", templateCollection.Version.ToString());
                    xml.Save(styleCollection.Path);
                }
                styleCollection.Unload();
                styleCollection.Reload();
            }
            DetectVersionStatus();
        }

        /// <summary>
        /// Saves every collection; false when one is left unsaved.
        /// </summary>
        private bool Save()
        {
            bool result = true;
            foreach (StyleCollection styleCollection in _styleCollections)
            {
                result &= styleCollection.Save();
            }
            return result;
        }

        private void DetectVersionStatus()
        {
            foreach (StyleCollection styleCollection in _styleCollections)
            {
                int templateVersion = styleCollection.Version;
                string internalName = styleCollection.InternalName;
                StyleCollection templateCollection = (_templateStyleLibrary == null) ? null : _templateStyleLibrary.GetStyleCollection(ref internalName);
                if (templateCollection != null)
                {
                    templateVersion = templateCollection.Version;
                }
                styleCollection.DetectVersionStatus(ref templateVersion);
            }
        }

        private static string SafeLoadString(string strName, string item0 = "", string item1 = "", string item2 = "")
        {
            ResourceManager mgr = StyleManager.StyleResources;
            return Utilities.SafeLoadString(ref mgr, ref strName, ref item0, ref item1, ref item2);
        }
    }
}
