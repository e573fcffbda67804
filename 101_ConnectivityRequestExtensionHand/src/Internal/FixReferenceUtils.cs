/*
 * Classifies files by extension (ACE project, ACE configuration, DWG, DGN, DWF) and uses those
 * checks to rewrite references in copied files. SetupReferenceReplacements fills a map passed in
 * by the caller, from each node's new full path to its AutoCAD-linked children, and then removes
 * Removed nodes from the node list. UpdateAllProjectReferences reads that map for .wdp keys and
 * sends each project a Copy/Exclude list through AceCDProject. UpdateAllReferences reads it for
 * DWG and DGN keys and repairs or removes xrefs through DwgDatabase. Both find the parent node by
 * matching a map key to FullyQualifiedNewFile and report outcomes as PluginStatus entries in
 * copyResults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Document;
using Connectivity.Request.Runtime;
using AceCopyDesign;
using Connectivity.Request.Common.Internal.Utils;

namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    /// <summary>
    /// FilterChildrenOnACADLink is static. Every other member needs an instance, whose FileUtils is
    /// built in the constructor from the same request context.
    /// </summary>
    internal class FixReferenceUtils
    {
        #region constants
        /// <summary>
        /// Besides an empty value, this is the only link type FilterChildrenOnACADLink keeps. The
        /// comparison is ordinal and case-sensitive, so a differently cased value is dropped.
        /// </summary>
        public const string ACAD_LINK_TYPE = "AutoCAD";
        #endregion
        /// <summary>
        /// Used for the IsAutoPublishingDocumentation checks in UpdateAllReferences. The
        /// FolderUtils instances there are built from the rContext parameter instead.
        /// </summary>
        private RequestContext m_rContext;
        /// <summary>
        /// Extension matcher behind every Is...File check. It is also handed to
        /// DwgDatabase.NewRepairRelativePaths.
        /// </summary>
        private FileUtils m_fileUtils;
        public FixReferenceUtils(RequestContext reqContext)
        {
            m_rContext = reqContext;
            m_fileUtils = new FileUtils(reqContext);
        }

        /// <summary>
        /// Extensions that IsAceConfigFile reports as ACE configuration files.
        /// </summary>
        private readonly static string[] aceConfigFileExtensions =
       {
           ".wdt",
           ".wdl",
           ".wdd",
           ".dat",
           ".wdw",
           ".loc",
           ".mst",
           ".inst",
           ".wdr",
           ".wdx",
           ".wdi",
           ".wdf",
           ".mdb",
           ".wdn",
           ".wda",
       };

        /// <summary>
        /// Both .dwg and .dws count as drawings in IsDwgFile, so a .dws parent gets the same xref
        /// handling as a .dwg parent.
        /// </summary>
        private readonly static string[] DwgFileExtensions =
        {
           ".dwg",
           ".dws",
        };

        /// <summary>
        /// Child extensions that IsFixableDependent refuses to touch when the parent is a drawing.
        /// </summary>
        private readonly static string[] fixableDependentExtensions =
        {
            ".ipt",
            ".iam",
            ".xls"
        };

        /// <summary>
        /// Only the .wdp extension marks a project file; the file contents are not inspected.
        /// </summary>
        public bool IsAceProjectFile(string fileName)
        {
            if (m_fileUtils.HasExtension(fileName, ".wdp"))
            {
                return true;
            }
            return false;
        }

        public bool IsAceConfigFile(string fileName)
        {
            return m_fileUtils.HasExtension(fileName, aceConfigFileExtensions);
        }

        public bool IsDwgFile(string fileName)
        {
            if (m_fileUtils.HasExtension(fileName, DwgFileExtensions))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A name without the .dgn extension can still be reported as DGN, because
        /// DwgDatabase.CheckForDgnFile decides for every other name. Unlike the other checks, the
        /// answer here does not rest on the extension alone.
        /// </summary>
        public bool IsDgnFile(string fileName)
        {
            if (m_fileUtils.HasExtension(fileName, ".dgn"))
            {
                return true;
            }
            else
            {
                return DwgDatabase.CheckForDgnFile(fileName);
            }
        }

        public bool IsDwfFile(string fileName)
        {
            if (m_fileUtils.HasExtension(fileName, ".dwf", ".dwfx"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false only for a drawing parent (.dwg or .dws) whose child is not a drawing and
        /// has one of the fixableDependentExtensions. For example, a.dwg with child part.ipt gives
        /// false, and a.dwg with child b.dwg gives true. a.dgn with child part.ipt also gives true,
        /// because a DGN parent is not a DWG. Both passes in UpdateAllReferences call it with the
        /// new full paths of parent and child.
        /// </summary>
        public bool IsFixableDependent(string parent, string child)
        {
            return (!IsDwgFile(parent) || IsDwgFile(child) || !m_fileUtils.HasExtension(child, fixableDependentExtensions));
        }

        /// <summary>
        /// Keeps children whose LinkType is null, empty or exactly ACAD_LINK_TYPE, in their
        /// original order. It always returns a new list, and a null input yields an empty list
        /// rather than null, so callers can read Count directly.
        /// </summary>
        public static List<PluginVersionDependency> FilterChildrenOnACADLink(List<PluginVersionDependency> children)
        {
            List<PluginVersionDependency> newChildrenList = new List<PluginVersionDependency>();
            if (children != null)
            {
                foreach (PluginVersionDependency child in children)
                {
                    if (String.IsNullOrEmpty(child.LinkType))
                    {
                        newChildrenList.Add(child);
                    }
                    else if (child.LinkType == ACAD_LINK_TYPE)
                    {
                        newChildrenList.Add(child);
                    }
                }
            }

            return newChildrenList;
        }

        /// <summary>
        /// Adds one oldRefMap entry per non-removed node that has at least one AutoCAD-linked
        /// child. The key is the node's new path plus its new file name, or its original name when
        /// the new name is empty. The value holds those children only when the node itself is a
        /// DWG, DGN or .wdp file; any other parent gets an empty list, so it has a key but nothing
        /// to repair. Returns true if cancellation was seen, and later nodes are then not mapped.
        /// </summary>
        public bool SetupReferenceReplacements(IProgressNotifier iProgressNotifier,
            Dictionary<string, List<PluginVersionDependency>> oldRefMap,
            List<PluginOperationNode> opNodes,
            List<PluginStatus> copyResults)
        {
            bool canceled = false;
            // Removed nodes are gathered here and taken out of opNodes only after the loop,
            // because removing from a List while foreach enumerates it throws
            // InvalidOperationException.
            List<PluginOperationNode> projectNodes = new List<PluginOperationNode>();

            foreach (PluginOperationNode opNode in opNodes)
            {
                if (iProgressNotifier.CancellationPending)
                {
                    canceled = true;
                    break;
                }
                if (opNode.OperationType == PluginOperationNode.FileOperationType.Removed)
                {
                    projectNodes.Add(opNode);
                }
                else
                {
                    List<PluginVersionDependency> parentsChildren = opNode.ChildDependencies;
                    // Filtering runs before the count check, so a node whose children all have
                    // some other link type gets no map entry at all.
                    parentsChildren = FilterChildrenOnACADLink(parentsChildren);

                    if (parentsChildren.Count > 0)
                    {
                        List<PluginVersionDependency> filteredChildrenList = new List<PluginVersionDependency>();

                        // IsDwgFile runs first and short-circuits IsDgnFile for drawings, so the
                        // fallback check in IsDgnFile only runs for other names.
                        if (IsDwgFile(opNode.LocalPath) ||
                            IsDgnFile(opNode.LocalPath) ||
                            IsAceProjectFile(opNode.LocalPath))
                        {
                            filteredChildrenList = parentsChildren;
                        }

                        // A separator is appended only when missing. On Windows, "C:\Work" and
                        // "C:\Work\" both give "C:\Work\". An empty NewFilePath leaves newFile as
                        // the bare file name.
                        string newFilePath = string.Empty;
                        if (opNode.NewFilePath.Length > 0)
                        {
                            if (!opNode.NewFilePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            {
                                newFilePath = opNode.NewFilePath + Path.DirectorySeparatorChar;
                            }
                            else
                            {
                                newFilePath = opNode.NewFilePath;
                            }
                        }

                        string newFile;

                        // A non-empty NewFileName wins; otherwise the original name is kept at the
                        // new location.
                        if (opNode.NewFileName.Length>0) 
                        {
                            newFile = newFilePath + opNode.NewFileName;
                        } 
                        else 
                        {
                            newFile = newFilePath + opNode.OriginalFileName;
                        }

                        // Indexer assignment overwrites rather than throws, so a later node with
                        // the same new path replaces the earlier node's children. The key text
                        // must match FullyQualifiedNewFile later: UpdateAllProjectReferences
                        // compares with ==, while UpdateAllReferences ignores case.
                        oldRefMap[newFile] = filteredChildrenList;
                    }
                }
            }

            // This also runs after a cancellation break, so Removed nodes seen before the break
            // are still dropped from opNodes.
            foreach (PluginOperationNode projectNode in projectNodes)
            {
                if (projectNode != null)
                    opNodes.Remove(projectNode);
            }

            return canceled;
        }

        /// <summary>
        /// Sends reference changes to each .wdp project key in oldRefMap. For each such key it
        /// finds the node whose FullyQualifiedNewFile equals the key (ordinal, case-sensitive). It
        /// then builds an AceOperationNode array with the project first and its added or removed
        /// drawing children after it, and passes that array to AceCDProject.UpdateProject. Returns
        /// true on cancellation, or when any update returns something other than eNone; in that
        /// case an Error status is added and the remaining keys are skipped.
        /// </summary>
        public bool UpdateAllProjectReferences(RequestContext rContext, 
            IProgressNotifier iProgressNotifier,
            Dictionary<string, List<PluginVersionDependency>> oldRefMap, 
            List<PluginOperationNode> opNodes,
            List<PluginStatus> copyResults)
        {
            bool canceled = false;
            // One AceCDProject instance serves every project in the map.
            AceCDProject projectHandler = new AceCDProject();

            foreach (KeyValuePair<string, List<PluginVersionDependency>> pairs in oldRefMap)
            {
                if (iProgressNotifier.CancellationPending)
                {
                    canceled = true;
                    break;
                }

                // Progress advances once per map entry, including keys that are not project files.
                iProgressNotifier.IncrementProgress();

                string file = pairs.Key;
                List<PluginVersionDependency> children = pairs.Value;

                if (m_fileUtils.HasExtension(file, ".wdp"))
                {
                    PluginOperationNode projectNode = null;
                    foreach (PluginOperationNode opNode in opNodes)
                    {
                        if (opNode.FullyQualifiedNewFile == file)
                        {
                            projectNode = opNode;
                            break;
                        }
                    }

                    List<AceOperationNode> projectChildren = new List<AceOperationNode>();
                    // The project file itself goes first in the list passed to UpdateProject,
                    // always marked Copy.
                    AceOperationNode aceProjectNode = new AceOperationNode(projectNode.LocalPath,
                        projectNode.NewFileName,
                        projectNode.NewFilePath,
                        AceOperationNode.FileOperationType.Copy);
                    projectChildren.Add(aceProjectNode);

                    foreach (PluginVersionDependency child in children)
                    {
                        PluginOperationNode node = child.OperationNode;
                        FolderUtils folderUtils = new FolderUtils(rContext);
                        // Status names each child as it is examined, including children that are
                        // then not passed to the project.
                        string fileName = string.Format(Resource.copyUpdateReferencesLabel, node.NewFileName);
                        iProgressNotifier.Status = folderUtils.FormatUserReadablePath(fileName, Path.DirectorySeparatorChar);

                        // Only DWG children are passed on. An added drawing is reported to the
                        // project as Copy, and a removed one as Exclude. Renamed, moved and
                        // modified children are not passed.
                        if (node.OperationType == PluginOperationNode.FileOperationType.Added &&
                            IsDwgFile(node.NewFileName))
                        {
                            AceOperationNode childNode = new AceOperationNode(node.LocalPath,
                                node.NewFileName,
                                node.NewFilePath,
                                AceOperationNode.FileOperationType.Copy);

                            projectChildren.Add(childNode);
                        }
                        else if (node.OperationType == PluginOperationNode.FileOperationType.Removed &&
                            IsDwgFile(node.NewFileName))
                        {
                            AceOperationNode removeNode = new AceOperationNode(node.LocalPath,
                                node.NewFileName,
                                node.NewFilePath,
                                AceOperationNode.FileOperationType.Exclude);
                            projectChildren.Add(removeNode);
                        }
                    }

                    // The list is copied out in order, so the project node stays at index 0 of the
                    // array given to UpdateProject.
                    AceOperationNode[] treeChildren = new AceOperationNode[projectChildren.Count];
                    projectChildren.CopyTo(treeChildren);

                    AceCDProject.Error err = projectHandler.UpdateProject(file, treeChildren);
                    if (err != AceCDProject.Error.eNone)
                    {
                        // Only the project's file name, not its full path, appears in the status
                        // entry.
                        copyResults.Add(new PluginStatus(Path.GetFileName(file),
                            PluginStatus.PluginStatusCode.Error,
                            string.Format(Resource.acadRepairError, Path.GetFileName(file))));
                        // A failed update returns true just as a cancellation does; the Error
                        // entry in copyResults is what tells the two apart.
                        canceled = true;
                        break;
                    }
                }
            }

            return canceled;
        }

        /// <summary>
        /// Repairs xrefs inside the DWG and DGN parents listed in oldRefMap. A first pass over a
        /// parent's children decides whether any repair is needed. Only then is the source drawing
        /// at LocalPath opened, its stored reference paths read, and the copy opened if it lives
        /// elsewhere. A second pass repoints children, removes the xref blocks of removed children,
        /// and saves only if something changed. Returns true only on cancellation; any open,
        /// version, repair or save failure adds an Error status and returns false at once.
        /// </summary>
        public bool UpdateAllReferences(RequestContext rContext, 
            IProgressNotifier iProgressNotifier, 
            Dictionary<string, List<PluginVersionDependency>> oldRefMap,
            List<PluginOperationNode> opNodes, 
            List<PluginStatus> copyResults)
        {
            bool canceled = false;
            // Reused across map entries; each parent that needs fixing opens a fresh database into
            // this variable.
            DwgDatabase dwgDatabase = null;

            //For each DWG that need fixing attached xrefs
            // iterate through the dependents and verify that the name of the xref has not changed. If it has changed
            // then find the dependency operation and update each relative path to the linked DWG.
            foreach (KeyValuePair<string, List<PluginVersionDependency>> pairs in oldRefMap)
            {
                if (iProgressNotifier.CancellationPending)
                {
                    canceled = true;
                    break;
                }

                // Progress advances once per map entry, whether or not the key is a drawing.
                iProgressNotifier.IncrementProgress();

                string file = pairs.Key;
                List<PluginVersionDependency> children = pairs.Value;

                if (IsDwgFile(file) || IsDgnFile(file))
                {
                    PluginOperationNode parentNode = null;
                    foreach (PluginOperationNode opNode in opNodes)
                    {
                        // Unlike the project pass, this match ignores case. A key with no matching
                        // node is skipped without any status entry.
                        if (string.Compare(opNode.FullyQualifiedNewFile, file, true) == 0)
                        {
                            parentNode = opNode;
                            break;
                        }
                    }

                    if (parentNode != null)
                    {
                        // Becomes true at the first child that meets all of these: it is not
                        // auto-published documentation, it was not added manually, it is fixable
                        // for this parent, and it is either not Modified or Modified while the
                        // parent changed folder. For example, copying C:\A\p.dwg to C:\B\p.dwg
                        // with only a Modified child still needs fixing; a copy that stays in C:\A
                        // would not.
                        bool fixDWGs = false;
                        foreach (PluginVersionDependency child in children)
                        {
                            PluginOperationNode node = child.OperationNode;

                            if (!node.IsAutoPublishingDocumentation(m_rContext) &&
                                !child.ManualAdd &&
                                IsFixableDependent(parentNode.FullyQualifiedNewFile, node.FullyQualifiedNewFile))
                            {
                                if (node.OperationType == PluginOperationNode.FileOperationType.Modified)
                                {
                                    // String.Equals here is ordinal and case-sensitive, so two
                                    // folders whose names differ only in letter case count as a
                                    // move.
                                    if (!Path.GetDirectoryName(parentNode.LocalPath).Equals(Path.GetDirectoryName(file)))
                                    {
                                        //In this case the parent was modifed, was moved to a new directory.
                                        //The child was not modified and when the Xref was loaded graphically through the framework
                                        //that paths to the child was changed to be relative from the new directory
                                        fixDWGs = true;
                                    }
                                }
                                else
                                {
                                    fixDWGs = true;
                                }
                            }

                            if (fixDWGs)
                                break;
                        }
                        if (fixDWGs)
                        {
                            // The stored reference paths are read from the source drawing before
                            // anything is opened at the new location. GetOldChildPath later needs
                            // them to find each xref in the form the parent stored it.
                            List<string> oldChildren = null;
                            try
                            {
                                //Create an object to keep childrens old refpaths
                                dwgDatabase = new DwgDatabase(this, parentNode.LocalPath);
                                oldChildren = GetOldChildPathsFromParent(dwgDatabase);
                            }
                            catch (Exception ex)
                            {
                                // A failure to open the source or read its references is reported
                                // under the source file name with the exception message. The
                                // method then returns false and leaves later map entries
                                // unprocessed.
                                copyResults.Add(new PluginStatus(Path.GetFileName(parentNode.LocalPath),
                                    PluginStatus.PluginStatusCode.Error,
                                    ex.Message));
                                return false;
                            }

                            // When the copy is at a different path, the source database is closed
                            // and the copy at the map key is opened, so edits and the save go to
                            // the copy. When the paths match (ignoring case), one database serves
                            // for both reading and editing.
                            if (string.Compare(parentNode.LocalPath, file, true) != 0)
                            {
                                dwgDatabase.Close();
                                try
                                {
                                    dwgDatabase = new DwgDatabase(this, file);
                                }
                                catch
                                {
                                    copyResults.Add(new PluginStatus(Path.GetFileName(file),
                                        PluginStatus.PluginStatusCode.Error,
                                        string.Format(Resource.copyCannotOpenFile, Path.GetFileName(file))));
                                    return false;
                                }
                            }

                            // The version check runs on the database that will be edited, after
                            // the old reference paths were already read.
                            if (!dwgDatabase.IsSupportedFileVersion())
                            {
                                copyResults.Add(new PluginStatus(Path.GetFileName(file),
                                        PluginStatus.PluginStatusCode.Error,
                                        Resource.copyDesignACADOldVersion));
                                dwgDatabase.Close();
                                return false;
                            }
                            List<PluginVersionDependency> removedChildren = new List<PluginVersionDependency>();
                            // Set once any non-manual, fixable child is found, including
                            // auto-published documentation children that the next check then
                            // skips. Together with dwgDatabase.IsEdited, it gates the save.
                            bool IsFileEdited = false;
                            foreach (PluginVersionDependency child in children)
                            {
                                PluginOperationNode node = child.OperationNode;

                                if (!child.ManualAdd &&
                                    IsFixableDependent(parentNode.FullyQualifiedNewFile, node.FullyQualifiedNewFile))
                                {
                                    IsFileEdited = true;
                                    if (!node.IsAutoPublishingDocumentation(m_rContext))
                                    {
                                        FolderUtils folderUtils = new FolderUtils(rContext);
                                        string fileName = string.Format(Resource.copyUpdateReferencesLabel, node.NewFileName);
                                        iProgressNotifier.Status = folderUtils.FormatUserReadablePath(fileName, Path.DirectorySeparatorChar);

                                        // Added, renamed and moved children get their stored
                                        // reference repointed to the child's new full path.
                                        if (node.OperationType == PluginOperationNode.FileOperationType.Added ||
                                            node.OperationType == PluginOperationNode.FileOperationType.Renamed ||
                                            node.OperationType == PluginOperationNode.FileOperationType.Moved)
                                        {
                                            try
                                            {
                                                // childPath is relative to the parent's new folder
                                                // and oldFileName to its original folder. Both only
                                                // supply the file names shown in the status
                                                // messages.
                                                string newFileFolder = Path.GetDirectoryName(file);
                                                string childPath = Utilities.FindRelativePath(newFileFolder, node.FullyQualifiedNewFile);

                                                //get the old location of the dwg
                                                string oldFileFolder = Path.GetDirectoryName(parentNode.LocalPath);
                                                string oldFileName = Utilities.FindRelativePath(oldFileFolder, node.LocalPath);

                                                // GetOldChildPath picks the reference string the
                                                // parent actually stores: the child's LocalPath on a
                                                // full-path match, otherwise the first stored path
                                                // with the same file name.
                                                bool success = dwgDatabase.NewRepairRelativePaths(this, m_fileUtils, parentNode.LocalPath,
                                                    GetOldChildPath(oldChildren, node.LocalPath),
                                                    node.FullyQualifiedNewFile);

                                                if (success)
                                                {
                                                    // A Pass entry is written only when the repair
                                                    // changed the database. The Modified branch below
                                                    // writes Pass on any success.
                                                    if (dwgDatabase.IsEdited)
                                                    {
                                                        string message = String.Format(Resource.referenceUpdated,
                                                                    Path.GetFileName(parentNode.FileVersion.Name),
                                                                    Path.GetFileName(oldFileName),
                                                                    Path.GetFileName(childPath));
                                                        copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Pass, message));
                                                    }
                                                }
                                                else
                                                {
                                                    string message = String.Format(Resource.referenceUpdateFailed,
                                                        Path.GetFileName(parentNode.FileVersion.Name),
                                                        Path.GetFileName(oldFileName),
                                                        Path.GetFileName(childPath));

                                                    copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Error, message));
                                                }
                                            }
                                            catch
                                            {
                                                copyResults.Add(new PluginStatus(node.NewFileName,
                                                    PluginStatus.PluginStatusCode.Error,
                                                    string.Format(Resource.acadRepairError, Path.GetFileName(node.NewFileName))));
                                                // Any exception here stops the whole run without
                                                // saving this drawing.
                                                return false;
                                            }
                                        }
                                        else if (node.OperationType == PluginOperationNode.FileOperationType.Removed)
                                        {
                                            // A removed child is identified by its path relative
                                            // to the parent's original folder, computed from its
                                            // LocalPath. Its xref block is then removed and
                                            // reported as Pass without checking IsEdited.
                                            removedChildren.Add(child);
                                            try
                                            {
                                                //get the old location of the dwg
                                                string oldFileFolder = Path.GetDirectoryName(parentNode.LocalPath);
                                                string oldFileName = Utilities.FindRelativePath(oldFileFolder, node.LocalPath);
                                                dwgDatabase.RemoveXrefBlock(oldFileName);

                                                string message = String.Format(Resource.referenceRemoved,
                                                    Path.GetFileName(parentNode.FileVersion.Name),
                                                    Path.GetFileName(oldFileName));
                                                copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Pass, message));
                                            }
                                            catch
                                            {
                                                copyResults.Add(new PluginStatus(node.OriginalFileName,
                                                    PluginStatus.PluginStatusCode.Error,
                                                    string.Format(Resource.acadRepairError, Path.GetFileName(node.OriginalFileName))));
                                                return false;
                                            }
                                        }
                                        else if (node.OperationType == PluginOperationNode.FileOperationType.Modified)
                                        {
                                            //DWG was modified but was not moved, no need to update XREF.
                                            //However because it was modifed it could have been relocated to a different drive.
                                            //In this case the paths has to be update to be relative.
                                            if (parentNode != null)
                                            {
                                                if (!Path.GetDirectoryName(parentNode.LocalPath).Equals(Path.GetDirectoryName(file)))
                                                {
                                                    try
                                                    {
                                                        string newFileFolder = Path.GetDirectoryName(file);
                                                        string childPath = Utilities.FindRelativePath(newFileFolder, node.FullyQualifiedNewFile);

                                                        //get the old location of the dwg
                                                        string oldFileFolder = Path.GetDirectoryName(parentNode.LocalPath);
                                                        string oldFileName = Utilities.FindRelativePath(oldFileFolder, node.LocalPath);

                                                        bool success = dwgDatabase.NewRepairRelativePaths(this, m_fileUtils, parentNode.LocalPath,
                                                            GetOldChildPath(oldChildren, node.LocalPath),
                                                            node.FullyQualifiedNewFile);

                                                        if (success)
                                                        {
                                                            string message = String.Format(Resource.referenceUpdated,
                                                                Path.GetFileName(parentNode.FileVersion.Name),
                                                                Path.GetFileName(oldFileName),
                                                                Path.GetFileName(childPath));
                                                            copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Pass, message));
                                                        }
                                                        else
                                                        {
                                                            string message = String.Format(Resource.referenceUpdateFailed,
                                                                Path.GetFileName(parentNode.FileVersion.Name),
                                                                Path.GetFileName(oldFileName),
                                                                Path.GetFileName(childPath));

                                                            copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Error, message));
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        copyResults.Add(new PluginStatus(node.NewFileName,
                                                            PluginStatus.PluginStatusCode.Error,
                                                            string.Format(Resource.acadRepairError, Path.GetFileName(node.NewFileName))));
                                                        return false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            try
                            {
                                // The save is skipped when no child qualified or the database
                                // reports no edits, so an unchanged copy is not rewritten.
                                if (IsFileEdited && dwgDatabase.IsEdited)
                                {
                                    dwgDatabase.Save(false);
                                }
                            }
                            catch
                            {
                                copyResults.Add(new PluginStatus(file, PluginStatus.PluginStatusCode.Error,
                                    Resource.acadFileSaveError));
                                return false;
                            }
                            dwgDatabase.Close();
                        }  //if (fixDWGs)
                    }
                }
            }
            return canceled;
        }

        /// <summary>
        /// Reads every reference path stored in the given database by calling GetDependencies with
        /// a null argument. UpdateAllReferences calls it on the source drawing before any edit.
        /// </summary>
        public List<string> GetOldChildPathsFromParent(DwgDatabase dwgDatabase)
        {
            return dwgDatabase.GetDependencies(null);
        }

        /// <summary>
        /// Maps a child's LocalPath to the reference string the parent stores. A null list or a
        /// case-insensitive full-path match returns availableRefPath unchanged. Otherwise the first
        /// stored path with the same file name, ignoring case, is returned as stored. For example,
        /// with stored ["..\xref\Base.dwg"] and "C:\proj\xref\base.dwg", there is no full match but
        /// the names match, so "..\xref\Base.dwg" is returned. With no match at all,
        /// availableRefPath comes back.
        /// </summary>
        public string GetOldChildPath(List<string> dwgChildren, string availableRefPath)
        {
            if (dwgChildren == null)
            {
                return availableRefPath;
            }

            // check if avaliableRefPath is in the children of parent.
            bool fullPathExist = false;
            // The scan continues after a hit; only whether any entry matched matters.
            foreach (string childPath in dwgChildren)
            {
                if (string.Compare(childPath, availableRefPath, true) == 0)
                {
                    fullPathExist = true;
                }
            }

            if (fullPathExist)
                return availableRefPath;

            //else check if filenames only match -> renamed case 1
            string availableRefFilename = Path.GetFileName(availableRefPath);
            // When several stored paths share the file name, the first in list order wins.
            foreach (string childPath in dwgChildren)
            {
                if (availableRefFilename.Equals(Path.GetFileName(childPath),
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    return childPath;
                }
            }

            return availableRefPath;
        }

        /// <summary>
        /// Same lookup as GetOldChildPath, but the reference list comes from passing parentPath to
        /// GetDependencies instead of null.
        /// </summary>
        public string GetOldChildPathFromParent(DwgDatabase dwgDatabase, string parentPath, string availableRefPath)
        {
            List<string> dwgChildren = dwgDatabase.GetDependencies(parentPath);
            return GetOldChildPath(dwgChildren, availableRefPath);
        }
    }
}
