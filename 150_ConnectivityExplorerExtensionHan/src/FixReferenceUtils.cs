/*
 * Sorts files by extension and repairs the references between drawing files and project files
 * after a copy, rename or delete operation. SetupReferenceReplacements fills oldRefMap, keyed by
 * each parent's new fully qualified path, with the children whose links should be repaired. It
 * also removes delete operations from opNodes. UpdateAllReferences then opens each DWG or DGN
 * parent through DwgDatabase, repairs or removes its xrefs and saves it.
 * UpdateAllProjectReferences passes each .wdp key to AceCDProject.UpdateProject. All three methods
 * share oldRefMap, opNodes, the copyResults status list and the progress notifier's cancellation
 * flag.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Connectivity.Explorer.Document;
using Connectivity.Request.Document.Currency;
using Connectivity.Common.Utils;
using AceCopyDesign;
using ResourceUtil = Connectivity.Explorer.ExtensionHandlerAutocad.Utilities;
using Connectivity.Common;
using Path = System.IO.Path;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    public class FixReferenceUtils
    {
        /// <summary>
        /// FilterChildrenOnACADLink compares against this exact value with ==, so the match is
        /// case-sensitive and a link type such as "autocad" is dropped.
        /// </summary>
        public const string ACAD_LINK_TYPE = "AutoCAD";
        public FixReferenceUtils()
        {
        }

        /// <summary>
        /// Only the .wdp extension counts. UpdateAllProjectReferences checks that extension
        /// directly on its map keys instead of calling this method.
        /// </summary>
        public static bool IsAceProjectFile( string fileName )
        {
            if( Connectivity.Common.Utils.Path.HasExtension( fileName, ".wdp" ))
            {
                return true;
            }

            return false;
        }

        public static bool IsAceConfigFile( string fileName )
        {
            // Matches against the fifteen extensions in aceConfigFileExtensions declared at the
            // end of the class.
            return Connectivity.Common.Utils.Path.HasExtension( fileName, aceConfigFileExtensions );
        }

        public static bool IsDwgFile( string fileName )
        {
            // Both .dwg and .dws count as drawings. This decides which keys UpdateAllReferences
            // opens and which children a project update passes on.
            if( Connectivity.Common.Utils.Path.HasExtension( fileName, DwgFileExtensions ))
            {
                return true;
            }

            return false;
        }

        public static bool IsDgnFile( string fileName )
        {
            // A name with the .dgn extension returns true without calling DwgDatabase.
            if( Connectivity.Common.Utils.Path.HasExtension( fileName, ".dgn" ))
            {
                return true;
            }

            // Other names fall back to DwgDatabase.CheckForDgnFile, so a name without the .dgn
            // extension can still be treated as DGN.
            return DwgDatabase.CheckForDgnFile( fileName );
        }

        public static bool IsDwfFile( string fileName )
        {
            // Accepts both .dwf and .dwfx.
            if( Connectivity.Common.Utils.Path.HasExtension( fileName, new string[] { ".dwf", ".dwfx" } ))
            {
                return true;
            }

            return false;
        }

        public static bool IsFixableDependent( string parent, string child)
        {
            // Only one combination returns false: a drawing parent with a non-drawing child ending
            // in .ipt, .iam or .xls. For example, a.dwg with part.ipt gives false and a.dwg with
            // b.dwg gives true. a.dgn with part.ipt also gives true, because the parent is tested
            // with IsDwgFile only.
            if( IsDwgFile( parent) && ! IsDwgFile( child) && Connectivity.Common.Utils.Path.HasExtension( child, fixableDependentExtensions))
            {
                return false;
            }
            return true;
        }

        public static List<PluginVersionDependency> FilterChildrenOnACADLink ( List<PluginVersionDependency> children)
        {
            // A null input yields an empty list rather than null, so callers can read Count
            // directly. The result is always a new list, and the input order is kept.
            List<PluginVersionDependency> filteredList = new List<PluginVersionDependency>();
            
            if(children != null)
            {
                foreach(PluginVersionDependency childDependency in children)
                {
                    // Children with a null or empty LinkType are kept as well. For link types
                    // {null, "AutoCAD", "Other"}, the first two survive.
                    if(!StringUtils.IsNullOrEmpty(childDependency.LinkType))
                    {
                        if( childDependency.LinkType == ACAD_LINK_TYPE)
                        {
                            filteredList.Add(childDependency);
                        }
                    } else
                    {
                        filteredList.Add(childDependency);
                    }
                }
            }

            return filteredList;
        }


        //status is passed in to report errors happening as it checks paths
        public static bool SetupReferenceReplacements( Dictionary<string, List<PluginVersionDependency>> oldRefMap, List<PluginOperationNode> opNodes, List<PluginStatus> copyResults, IProgressNotifier progressNotifier )
        {
            // The result is true only when cancellation was seen. The loop then stops early, but
            // any delete operations collected before the stop are still removed from opNodes.
            bool cancelled = false;

            List<PluginOperationNode> pluginOperationsToRemove = new List<PluginOperationNode>();
            foreach(PluginOperationNode pluginOperation in opNodes)
            {
                // Cancellation is checked once per operation node, before any work on that node.
                if ( progressNotifier.CancellationPending )
                {
                    cancelled = true;
                    break;
                }

                //if this file is going to be deleted we should not consider it as a parent 
                //but we would still need it's entry in oldRefMap hence we can't remove it from opNodes
                if(pluginOperation.OperationType == PluginOperationNode.FileOperationType.Delete)
                {
                    // The node is queued instead of removed at once because removing from opNodes
                    // inside this foreach would make the enumerator throw.
                    pluginOperationsToRemove.Add(pluginOperation);
                    continue;
                }

                List<PluginVersionDependency> childrenList = pluginOperation.ChildDependencies;

                // Filtering returns a new list, so the node's own ChildDependencies list is not
                // changed by what follows.
                childrenList = FilterChildrenOnACADLink(childrenList);

                //is the file a CAD file
                if(childrenList.Count > 0)
                {
                    // keepList stays empty for parents that are not DWG, DGN or .wdp files. Such a
                    // parent still gets a map entry, which both update methods skip after
                    // incrementing progress.
                    List<PluginVersionDependency> keepList= new List<PluginVersionDependency>();

                    if( IsDwgFile( pluginOperation.LocalPath) || IsDgnFile(pluginOperation.LocalPath) || IsAceProjectFile(pluginOperation.LocalPath))
                    {
                        keepList = childrenList;
                    }

                    // Builds a directory prefix with exactly one trailing separator. For example,
                    // "C:\out" becomes "C:\out\" and "C:\out\" is kept as is. An empty NewFilePath
                    // leaves the prefix empty, so the key is the bare file name.
                    string fullyQualifiedNewParentLocation = string.Empty;
                    if(pluginOperation.NewFilePath.Length > 0)
                    {
                        if(pluginOperation.NewFilePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            fullyQualifiedNewParentLocation = pluginOperation.NewFilePath;
                        }
                        else
                        {
                            fullyQualifiedNewParentLocation = pluginOperation.NewFilePath + Path.DirectorySeparatorChar;
                        }
                    }

                    string fullyQualifiedNewFileLocation;
                    // The new name is preferred, and OriginalFileName is used when no new name was
                    // given. For example, "C:\out\" plus "plan.dwg" gives "C:\out\plan.dwg".
                    if(pluginOperation.NewFileName.Length > 0)
                    {
                        fullyQualifiedNewFileLocation = fullyQualifiedNewParentLocation + pluginOperation.NewFileName;
                    }      
                    else
                    {
                        fullyQualifiedNewFileLocation = fullyQualifiedNewParentLocation + pluginOperation.OriginalFileName;
                    }

                    // The indexer overwrites any existing entry. If two nodes resolve to the same
                    // target path, only the last node's list remains.
                    oldRefMap[ fullyQualifiedNewFileLocation ] = keepList;
                }
            }

            //remove delete operation from the list
            foreach(PluginOperationNode pluginOperationNode in pluginOperationsToRemove)
            {
                if(pluginOperationNode!= null)
                {
                    // This runs after enumeration has finished, so changing opNodes is allowed
                    // here.
                    opNodes.Remove(pluginOperationNode);
                }
            }

            return cancelled;
        }

        public static bool UpdateAllProjectReferences( Dictionary<string, List<PluginVersionDependency>> oldRefMap, List<PluginOperationNode> opNodes, List<PluginStatus> copyResults, IProgressNotifier progressNotifier )
        {
            // The result is true on cancellation and also when a project update fails. Only the
            // added copyResults entry tells the two cases apart.
            bool cancelled = false;

            // One AceCDProject instance serves every project key in the map.
            AceCDProject project = new AceCDProject();

            foreach ( KeyValuePair<string, List<PluginVersionDependency>> kvp in oldRefMap )
            {
                if ( progressNotifier.CancellationPending )
                {
                    cancelled = true;
                    break;
                }

                // Progress advances once for every map entry, whether or not the entry is a
                // project file.
                progressNotifier.IncrementProgress();

                string projectLocation = kvp.Key;
                List<PluginVersionDependency> childrenList = kvp.Value;

                if(Connectivity.Common.Utils.Path.HasExtension(projectLocation, ".wdp"))
                {
                    PluginOperationNode parentNode = null;
                    // The parent is found by a case-sensitive == on FullyQualifiedNewFile.
                    // UpdateAllReferences uses a case-insensitive compare for the same lookup.
                    foreach( PluginOperationNode node in opNodes  )
                    {
                        if(node.FullyQualifiedNewFile == projectLocation)
                        {
                            parentNode = node;
                            break;
                        }
                    }

                    List<AceOperationNode> newChildren = new List<AceOperationNode>();

                    // The project itself always goes first in the array, with operation value 0,
                    // followed by its drawing children.
                    AceOperationNode newNode = new AceOperationNode(parentNode.LocalPath, parentNode.NewFileName, parentNode.NewFilePath, 0);
                    newChildren.Add(newNode);
 
                    foreach(PluginVersionDependency dependency in childrenList)
                    {
                        PluginOperationNode childNode = dependency.OperationNode;
                        // The status line shows each child's new name before the child is
                        // classified, including children that are then left out.
                        progressNotifier.Status = RequestWrapper.FormatUserReadablePath(String.Format(ResourceUtil.GetString("copyUpdateReferencesLabel"), childNode.NewFileName), Path.DirectorySeparatorChar);

                        // Modified drawings are passed with operation 0. Children with other
                        // operation types, such as Transfer, Rename or Overwrite, and non-drawing
                        // children are not passed at all.
                        if(childNode.OperationType == PluginOperationNode.FileOperationType.Modify
                            && IsDwgFile(childNode.NewFileName))
                        {
                            AceOperationNode newChild = new AceOperationNode(childNode.LocalPath, childNode.NewFileName, childNode.NewFilePath, 0);
                            newChildren.Add(newChild);
                        }
                        else if(childNode.OperationType == PluginOperationNode.FileOperationType.Delete
                            && IsDwgFile(childNode.NewFileName))
                        {
                            // Drawings being deleted are passed with Exclude so the project update
                            // can drop them.
                            AceOperationNode newChild = new AceOperationNode(childNode.LocalPath, childNode.NewFileName, childNode.NewFilePath, AceOperationNode.FileOperationType.Exclude);
                            newChildren.Add(newChild);
                        }
                        
                    }

                    AceOperationNode[] child = new AceOperationNode[newChildren.Count];
                    // UpdateProject takes an array, so the list is copied into one of exactly the
                    // same length.
                    newChildren.CopyTo(child);

                    AceCDProject.Error err = project.UpdateProject(projectLocation, child);
                    // Any result other than eNone stops processing of all remaining map entries
                    // after one error status is recorded.
                    if(err != AceCDProject.Error.eNone)
                    {
                        //There was an error updating this project.  I'll bail out.
                        copyResults.Add( new PluginStatus( Path.GetFileName(projectLocation), PluginStatus.PluginStatusCode.Error, ResourceUtil.Format("acadRepairError", new string[] {Path.GetFileName(projectLocation)})));
                        cancelled = true; //force us to bail out by telling the upper level.  Ultimately what we should do here is send the correct message.
                        break;
                    }
                }
            }

            return cancelled;
        }

        //status is passed in to report errors happening as it checks paths
        /// <param name="oldRefMap">A mapping of the fully qualified path (after the copy) to its children</param>
        /// <param name="opNodes"></param>
        /// <param name="copyResults"></param>
        /// <param name="progressNotifier"></param>
        /// <returns>Does any processing if the cancellationPending bool is set on the progress notifier</returns>
        public static bool UpdateAllReferences( Dictionary<string, List<PluginVersionDependency>> oldRefMap, List<PluginOperationNode> opNodes, List<PluginStatus> copyResults, IProgressNotifier progressNotifier )
        {
            // Only cancellation returns true. Every failure path returns false immediately,
            // leaving the remaining map entries unprocessed, with the failure recorded in
            // copyResults.
            bool cancelled = false;

            // This single variable is reused across iterations. Each parent that needs parsing
            // gets a new DwgDatabase.
            DwgDatabase dwgDatabase = null;

            foreach ( KeyValuePair<string, List<PluginVersionDependency>> kvp in oldRefMap )
            {
                if ( progressNotifier.CancellationPending )
                {
                    cancelled = true;
                    break;
                }                

                progressNotifier.IncrementProgress();

                string filepath = kvp.Key;

                List<PluginVersionDependency> childrenList = kvp.Value;

                // Only DWG and DGN keys are processed here. Project keys are left to
                // UpdateAllProjectReferences.
                if (IsDwgFile( filepath ) || IsDgnFile(filepath ) )
                {
                    PluginOperationNode parentNode = null;
                    foreach( PluginOperationNode node in opNodes  )
                    {
                        // The parent node is matched case-insensitively on its new fully qualified
                        // path. A Delete node was removed from opNodes during setup, so it is not
                        // found here.
                        if( String.Compare(node.FullyQualifiedNewFile, filepath, true)==0 )
                        {
                            parentNode = node;
                            break;
                        }
                    }

                    if(parentNode == null)
                    {
                        //operation node has been marked for deletion
                        continue;
                    }

                    // This first pass only decides whether the drawing must be opened. Consider a
                    // dependency that is not auto-published documentation, not manually added, and
                    // fixable. It triggers parsing unless it is a Transfer whose parent stays in
                    // the same folder. For example, with parent local path C:\src\a.dwg and key
                    // C:\src\a.dwg, only Transfer children means the file is skipped. With key
                    // D:\dst\a.dwg, it is parsed.
                    bool doFileParse = false;
                    foreach( PluginVersionDependency dependency in childrenList )
                    {
                        PluginOperationNode child = dependency.OperationNode;
                        if ( !child.IsAutoPublishingDocumentation()
                            && !dependency.ManualAdd 
                            && IsFixableDependent( parentNode.FullyQualifiedNewFile, child.FullyQualifiedNewFile) )
                        {

                            if ( child.OperationType == PluginOperationNode.FileOperationType.Transfer )
                            {
                                if ( !Path.GetDirectoryName( parentNode.LocalPath).Equals( Path.GetDirectoryName(filepath)) )
                                {
                                    doFileParse = true;
                                }
                            }
                            else
                            {
                                doFileParse = true;
                            }
                        }
                        if (doFileParse)
                        {
                            // One triggering dependency is enough, so the scan stops at the first
                            // one.
                            break;
                        }
                    }
                    if(doFileParse)
                    {
                        //Load the list of children for this file
                        List<string> oldChildPaths = null;

                        try
                        {
                            // The source drawing at its local path is read first so the xref paths
                            // recorded in it are available for GetOldChildPath. Any exception is
                            // reported with its message and ends the run.
                            dwgDatabase = new DwgDatabase( parentNode.LocalPath);
                            oldChildPaths = GetOldChildPathsFromParent(dwgDatabase);
                        }
                        catch(Exception e)
                        {
                            copyResults.Add(new PluginStatus(Path.GetFileName(parentNode.LocalPath), PluginStatus.PluginStatusCode.Error, e.Message ));
                            return false;
                        }

                        //At this point we must reopen the database and store off the old
                        //paths for the child references.  If we don't do this we won't be
                        //able to find the old child because we will already have renamed
                        //it but we haven't updated the xref that points to it.

                        if (String.Compare(parentNode.LocalPath, filepath, true) != 0)
                        {
                            // When the target path differs from the source path, the source is
                            // closed and the copied file is opened, so all edits land on the new
                            // file. When the paths are equal, the database already open is edited
                            // in place.
                            dwgDatabase.Close();

                            try
                            {
                                dwgDatabase = new DwgDatabase(filepath);
                            }
                            catch
                            {
                                copyResults.Add(new PluginStatus(Path.GetFileName(filepath), PluginStatus.PluginStatusCode.Error, ResourceUtil.Format("copyCannotOpenFile", new string[] {Path.GetFileName(filepath)}) ));
                                return false;
                            }

                        }

                        //Check to be sure the file version is supported.
                        if (!dwgDatabase.IsSupportedFileVersion())
                        {
                            // The version check applies to whichever database is open at this
                            // point, which is the target file whenever the paths differ.
                            copyResults.Add(new PluginStatus(Path.GetFileName(filepath), PluginStatus.PluginStatusCode.Error, ResourceUtil.GetString("copyDesignACADOldVersion")));
                            return false;
                        }

                        List<PluginVersionDependency> deleteList = new List<PluginVersionDependency>();
                        // edited becomes true for any non-manual fixable dependency, even one that
                        // gets no further work. The save further down also requires the database
                        // itself to report edits.
                        bool edited = false;

                        foreach( PluginVersionDependency dependency in childrenList )
                        {
                            PluginOperationNode child = dependency.OperationNode;
                            // Unlike the first pass, this test does not skip auto-published
                            // documentation. Such children only set edited, because the inner
                            // check at the next step filters them out.
                            if ( !dependency.ManualAdd && IsFixableDependent( parentNode.FullyQualifiedNewFile, child.FullyQualifiedNewFile) )
                            {

                                edited = true;

                                if (!child.IsAutoPublishingDocumentation())
                                {
                                    progressNotifier.Status = RequestWrapper.FormatUserReadablePath(String.Format(ResourceUtil.GetString("copyUpdateReferencesLabel"), child.NewFileName), Path.DirectorySeparatorChar);
                                    // Children that keep existing under a new path or name have
                                    // their xref repaired to the child's new absolute location.
                                    if ( child.OperationType == PluginOperationNode.FileOperationType.Modify || child.OperationType == PluginOperationNode.FileOperationType.Overwrite || child.OperationType == PluginOperationNode.FileOperationType.Rename )
                                    {

                                        try
                                        {

                                            string newPath = Path.GetDirectoryName(filepath);
                                            // The relative names are used only in status messages,
                                            // through Path.GetFileName. The repair call itself
                                            // works with full paths.
                                            string relativeFilename = Utilities.FindRelativePath(newPath, child.FullyQualifiedNewFile);

                                            string oldPath = Path.GetDirectoryName(parentNode.LocalPath);
                                            string oldRelativeFilename = Utilities.FindRelativePath(oldPath, child.LocalPath);

                                            bool blockIsFixed;

                                            // Passes the parent's local path, the child path as
                                            // recorded in the drawing (falling back to the child's
                                            // local path), and the child's new absolute path.
                                            blockIsFixed = dwgDatabase.NewRepairRelativePaths(parentNode.LocalPath, GetOldChildPath(oldChildPaths, child.LocalPath), child.FullyQualifiedNewFile);

                                            if(blockIsFixed)
                                            {
                                                // A successful repair adds a status message only
                                                // when the database reports edits. Otherwise success
                                                // is silent.
                                                if(dwgDatabase.IsEdited)
                                                {

                                                    string msg = ResourceUtil.Format
                                                            ("ReferenceUpdated",
                                                            new string[] { Path.GetFileName(parentNode.FileVersion.Name), Path.GetFileName(oldRelativeFilename) , Path.GetFileName(relativeFilename) });

                                                    copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Ok, msg));
                                                }

                                            }
                                            else
                                            {
                                                //Set Status 
                                                string msg = ResourceUtil.Format
                                                                ("ReferenceUpdateFailed",
                                                                    new string[] { Path.GetFileName(parentNode.FileVersion.Name), Path.GetFileName(oldRelativeFilename), Path.GetFileName(relativeFilename) });

                                                copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Error, msg));
                                            }
                                        }
                                        catch
                                        {
                                            // Any exception while repairing one child ends the
                                            // whole run with false, after one error status naming
                                            // the child.
                                            copyResults.Add(new PluginStatus(child.NewFileName, PluginStatus.PluginStatusCode.Error, ResourceUtil.Format("acadRepairError", new string[] {Path.GetFileName(child.NewFileName)} )));
                                            return false;
                                        }
                                    }
                                    else if( child.OperationType == PluginOperationNode.FileOperationType.Delete )
                                    {
                                        deleteList.Add( dependency );

                                        try
                                        {

                                            string newPath = Path.GetDirectoryName(parentNode.LocalPath);
                                            // This relative path is built from the parent's
                                            // original folder and the child's local path, and that
                                            // string is what RemoveXrefBlock receives.
                                            string relativeFilename = Utilities.FindRelativePath(newPath, child.LocalPath);

                                            
                                            dwgDatabase.RemoveXrefBlock(relativeFilename);

                                              copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Ok, 
                                                                               ResourceUtil.Format("ReferenceRemoved", new Object[] {Path.GetFileName(parentNode.FileVersion.Name), Path.GetFileName(relativeFilename)} )));

                                        }
                                        catch
                                        {
                                            copyResults.Add(new PluginStatus(child.OriginalFileName, PluginStatus.PluginStatusCode.Error, ResourceUtil.Format("acadRepairError", new string[] {Path.GetFileName(child.OriginalFileName)} )));
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        if ( child.OperationType == PluginOperationNode.FileOperationType.Transfer && parentNode != null )
                                        {
                                            // A transferred child is repaired only when the
                                            // parent's original folder differs from the key's
                                            // folder. Otherwise its relative link is left
                                            // unchanged.
                                            if ( !Path.GetDirectoryName( parentNode.LocalPath).Equals( Path.GetDirectoryName(filepath)) )
                                            {

                                                try
                                                {

                                                    string newPath = Path.GetDirectoryName(filepath);
                                                    string relativeFilename = Utilities.FindRelativePath(newPath, child.FullyQualifiedNewFile);

                                                    string oldPath = Path.GetDirectoryName(parentNode.LocalPath);
                                                    string oldRelativeFilename = Utilities.FindRelativePath(oldPath, child.LocalPath);

                                                    //Track whether the block was fixed or not.
                                                    bool blockIsFixed;

                                                    //Fix the new file's references
                                                    blockIsFixed = dwgDatabase.NewRepairRelativePaths(parentNode.LocalPath, GetOldChildPath(oldChildPaths, child.LocalPath), child.FullyQualifiedNewFile);

                                                    if(blockIsFixed)
                                                    {

                                                        string msg = ResourceUtil.Format
                                                                ("ReferenceUpdated",
                                                                new string[] { Path.GetFileName(parentNode.FileVersion.Name), Path.GetFileName(oldRelativeFilename) , Path.GetFileName(relativeFilename) });

                                                        copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Ok, msg));

                                                    }
                                                    else
                                                    {
                                                        //Set Status 
                                                        string msg = ResourceUtil.Format
                                                            ("ReferenceUpdateFailed",
                                                             new string[] { Path.GetFileName(parentNode.FileVersion.Name), Path.GetFileName(oldRelativeFilename) , Path.GetFileName(relativeFilename) });

                                                        copyResults.Add(new PluginStatus(parentNode.FileVersion.Name, PluginStatus.PluginStatusCode.Error, msg));

                                                    }


                                                }
                                                catch
                                                {
                                                    copyResults.Add(new PluginStatus(child.NewFileName, PluginStatus.PluginStatusCode.Error, ResourceUtil.Format("acadRepairError", new string[] {Path.GetFileName(child.NewFileName)} )));
                                                    return false;
                                                }

                                            }

                                        }
                                    }
                                }
                            }
                        }

                        //save off any changes to the file
                        try
                        {
                            // The save happens only when some dependency was attempted and the
                            // database reports a change, so untouched drawings are not rewritten.
                            if( edited && dwgDatabase.IsEdited)
                            {
                                dwgDatabase.Save(false);
                            }
                        }
                        catch
                        {
                            copyResults.Add(new PluginStatus(filepath, PluginStatus.PluginStatusCode.Error, ResourceUtil.GetString("acadFileSaveError")));
                            return false;
                        }

                        // The database is closed only on this normal path, after the save.
                        dwgDatabase.Close();
                    }

                }
            }

            return cancelled;
        }

        public static List<string> GetOldChildPathsFromParent(DwgDatabase dwgDatabase)
        {
            // Passes null as the parent path. The returned list is what GetOldChildPath searches.
            return dwgDatabase.GetDependencies(null);
        }


        public static string GetOldChildPath(List<string> dwgChildren, string availableRefPath)
        {
            // With no list to search, the caller's path is returned unchanged.
            if(dwgChildren == null)
            {
                return availableRefPath;
            }

            bool foundExactMatch = false;
            foreach(string childPath in dwgChildren)
            {
                // An exact match ignores case and returns the caller's path, not the list entry.
                // The loop keeps scanning after a match without effect.
                if(String.Compare(childPath, availableRefPath, true)==0)
                {
                    foundExactMatch = true;
                }
            }

            if(foundExactMatch)
            {
                return availableRefPath;
            }
            else
            {
                // If there is no exact match, the first entry with the same file name, compared
                // case-insensitively in the current culture, is returned. For example, the list
                // {"..\xref\B.dwg"} with "C:\src\xref\b.dwg" returns "..\xref\B.dwg". With no name
                // match, the input is returned.
                string availableFileName = Path.GetFileName(availableRefPath);

                foreach(string childPath in dwgChildren)
                {
                    if(availableFileName.Equals(Path.GetFileName(childPath), StringComparison.CurrentCultureIgnoreCase))
                    {
                        return childPath;
                    }
                }

                return availableRefPath;
            }

        }

        public static string GetOldChildPathFromParent(DwgDatabase dwgDatabase, string parentPath, string availableRefPath)
        {
            // This is like GetOldChildPath but reads the dependencies for the given parent path
            // from the open database first.
            List<string> dwgChildren = dwgDatabase.GetDependencies(parentPath);
            return GetOldChildPath(dwgChildren, availableRefPath);
        }

        private static readonly string[] aceConfigFileExtensions = { ".wdt", ".wdl", ".wdd", ".dat", ".wdw", ".loc", ".mst", ".inst", ".wdr", ".wdx", ".wdi", ".wdf", ".mdb", ".wdn", ".wda" };
        private static readonly string[] DwgFileExtensions = { ".dwg", ".dws" };

        /// <summary>
        /// Used only by IsFixableDependent, where a non-drawing child of a drawing with one of
        /// these extensions is excluded from repair.
        /// </summary>
        private static readonly string[] fixableDependentExtensions = { ".ipt", ".iam", ".xls" };
    }
}
