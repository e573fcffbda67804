/*
 * Generates DWF views of AutoCAD drawings and also provides a relative-path helper. The handler
 * keeps state between calls: GetChildDependents stores the dependent records in m_dependents,
 * FillChildDependentsLocalPaths fills their local paths, and CreateDwfFile then reads those paths.
 * CreateDwfFile opens the requested drawing and each other .dwg dependent, and it stops at the
 * first one that cannot be read. If none fails, the requested file's layouts are passed to the
 * shared DWF creation center with the working folder. FindRelativePath builds a path relative to a
 * directory by comparing the components of both paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Connectivity.Services.Document;
using Connectivity.Request.Runtime;
using Connectivity.Request.Document.Services;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Request.Document.ApplicationFramework;
using Connectivity.Request.ExtensionHandler.Autocad.Internal;
using Connectivity.Request.Common.Currency;
using Connectivity.Request.Common.IO;

namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    [ExtensionHandler(new string[] { "dwg" }, FileOwner = FileOwner.AutoCAD)]
    public class UpdateViewExtensionHandler : IUpdateViewExtensionHandler
    {
        // Set by GetChildDependents and read by the two later interface calls, so those calls need
        // it set first on the same instance.
        private List<FileOperationRecord> m_dependents;

        #region IUpdateViewExtensionHandler Members

        // Every dwg version is accepted; no check is made on the version.
        bool IUpdateViewExtensionHandler.CanUpdateView(FileVersion fv)
        {
            return true;
        }

        List<FileOperationRecord> IUpdateViewExtensionHandler.GetChildDependents(RequestContext rContext, FileVersion fv, bool supportsRevision, bool includeHidden)
        {
            // Replaces any earlier list, so later calls work on the records from the most recent
            // call.
            m_dependents = UpdateViewHelper.GetDependents(rContext, fv, supportsRevision, includeHidden);
            return m_dependents;
        }

        void IUpdateViewExtensionHandler.FillChildDependentsLocalPaths(RequestContext rContext, string localRoot)
        {
            // Fills local paths on the stored records; CreateDwfFile reads LocalPath from these
            // same records.
            UpdateViewHelper.FillLocalPaths(rContext, m_dependents, localRoot);
        }

        CreateDwfFileResult IUpdateViewExtensionHandler.CreateDwfFile(RequestContext rContext, FileOperationRecord file, string workingFolder)
        {
            CreateDwfFileResult result = new CreateDwfFileResult();

            ArrayList layoutArray = null;
            string restriction;
            foreach (FileOperationRecord dependent in m_dependents)
            {
                restriction = null;

                // Only the requested file's own layouts are kept for DWF creation. Other .dwg
                // dependents are opened just to check that they can be read, and non-dwg
                // dependents are not checked.
                bool sameFile = dependent.FileVersion.Equals(file.FileVersion);
                if (sameFile)
                {
                    layoutArray = GetLayouts(rContext, dependent.LocalPath, out restriction);
                }
                else if (String.Compare(Path.GetExtension(dependent.LocalPath), ".dwg", true) == 0)
                {
                    // The returned layouts are discarded; only the restriction matters here.
                    GetLayouts(rContext, dependent.LocalPath, out restriction);
                }

                if (!String.IsNullOrEmpty(restriction))
                {
                    string fileName = file.FileVersion.Name;
                    // A failure in the requested file reports the raw message, while a failure in
                    // a dependent is wrapped with the dependent's name. In both cases the entry is
                    // keyed by the requested file's name.
                    string message = sameFile ? restriction : String.Format(Resource.UpdateViewErrorForDependency, dependent.FileVersion.Name, restriction);
                    result.Restrictions.Add(fileName, message);
                    // Stops at the first failure, so the loop adds at most one entry.
                    break;
                }
            }

            if (result.Restrictions.Count > 0)
            {
                // Any restriction skips DWF generation and marks the result as a files error.
                result.DwfGeneratorResult = new DWFGenerator.DWFGeneratorResult(DWFGenerator.DWFGeneratorStatusEnum.FILESERROR);
            }
            else
            {
                // The center is a shared instance, so the project file and working folder are set
                // before each generation instead of keeping values from an earlier call.
                DWFGenerator.DWFCreateCenter.Instance.ProjectFile = string.Empty;
                DWFGenerator.DWFCreateCenter.Instance.WorkingFolder = workingFolder;
                result.DwfGeneratorResult = DWFGenerator.DWFCreateCenter.Instance.CreateDWFFile(file.LocalPath, layoutArray);
            }

            return result;
        }

        internal ArrayList GetLayouts(RequestContext rContext, string filePath, out string restriction)
        {
            // Stays empty when the drawing cannot be opened, with the reason given in restriction.
            ArrayList outArrayList = new ArrayList();
            restriction = string.Empty;

            DwgDatabase db = null;
            try
            {
                FixReferenceUtils fixRefUtils = new FixReferenceUtils(rContext);
                int status;
                db = new DwgDatabase(fixRefUtils, filePath, FileShare.ReadWrite, out status);
            }
            catch (Exception e)
            {
                // An open failure becomes a restriction message instead of an exception for the
                // caller.
                restriction = e.Message;
                return outArrayList;
            }

            try
            {
                // Each entry maps a layout name to a flag that is copied into isModel.
                Dictionary<string, bool> layouts = db.GetLayouts();
                if (layouts != null)
                {
                    foreach (KeyValuePair<string, bool> pair in layouts)
                    {
                        DWFGenerator.LayoutInfo info = new DWFGenerator.LayoutInfo();
                        info.layoutName = pair.Key;
                        info.isModel = pair.Value;
                        outArrayList.Add(info);
                    }
                }
            }
            finally
            {
                // Runs even when reading the layouts throws, so the database is closed; that
                // exception still reaches the caller.
                db.Close();
            }

            return outArrayList;
        }

        #endregion IUpdateViewExtensionHandler Members
    }

    public class Utilities
    {
        /// <summary>helper function to convert absolute path to relative path
        /// </summary>
        /// <param name="fromDir">this is the total directory at which the relative path will start</param>
        /// <param name="toPath">this is the total destination path to make into a relative path from the 'fromDir'</param>
        public static string FindRelativePath(string fromDir, string toPath)
        {
            // do argument checking here, assume non-null return empty string for null
            if (fromDir == null || toPath == null)
            {
                // A null on either side gives an empty string instead of an exception.
                return string.Empty;
            }

            //  return a '.' case
            if (fromDir == toPath)
            {
                // Exactly equal strings give the current directory plus a separator. This check is
                // case-sensitive, unlike the component comparison below.
                return string.Format(".{0}", Path.DirectorySeparatorChar);
            }

            // split up paths into arrays based on the directory separator slash
            string[] fromDirSplit = fromDir.Split(Path.DirectorySeparatorChar);
            string[] toPathSplit = toPath.Split(Path.DirectorySeparatorChar);

            // check to see if the paths are valid
            if (fromDirSplit.Length == 0 || toPathSplit.Length == 0)
            {
                return string.Empty;
            }

            // loop though the elements of each split, count each element that matches in the same order matched from both paths
            int numMatchedElements = (fromDirSplit.Length < toPathSplit.Length) ? fromDirSplit.Length : toPathSplit.Length;
            int matchedCount = 0;
            // Counts the leading components that are equal, ignoring case, up to the length of the
            // shorter path.
            for (; numMatchedElements > matchedCount; matchedCount++)
            {
                if (0 != string.Compare(fromDirSplit[matchedCount], toPathSplit[matchedCount], true))
                {
                    break;
                }
            }

            // add a stringBuilder to create the relative path
            StringBuilder relativePath = new StringBuilder(1024);

            // add the '..' for all paths in the from directory that don't exist in the toPath
            int relativeCount = fromDirSplit.Length - matchedCount;
            // Adds one '..' for each unmatched fromDir component. For example, C:\a\b and
            // C:\a\c\d.txt match 2 components, leave 1, and give ..\c\d.txt.
            for (int i = 0; i < relativeCount; i++)
            {
                if (i == 0)
                {
                    relativePath.Append("..");
                }
                else
                {
                    // start appending dir separators for all paths after the first
                    relativePath.AppendFormat("{0}..", Path.DirectorySeparatorChar);
                }
            }

            if (relativePath.Length == 0)
            {
                // When fromDir is a prefix of toPath, the result starts with '.'. For example,
                // C:\a and C:\a\b.txt give .\b.txt.
                relativePath.Append('.');
            }

            // finally at the rest of the relative path to complete the conversion
            for (int i = matchedCount; i < toPathSplit.Length; i++)
            {
                relativePath.AppendFormat("{0}{1}", Path.DirectorySeparatorChar, toPathSplit[i]);
            }

            return relativePath.ToString();
        }
    }
}
