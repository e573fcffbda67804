/*
 * Builds the dependency tree for a file with one of the extensions listed on the class attribute,
 * decides which copy operations each node in that tree may take, and then copies the files and
 * repairs their references. GetDependents must run first, because it sets the cone (root) node,
 * the project-copy flag and the root folder that later calls read. ExcludeAttachments and
 * IncludeAttachments work as a pair through the shared m_nodeToAttachDeps map. DoCopy stores the
 * node list and the old-reference map, and PostCopy uses both to rewrite references, so PostCopy
 * needs an earlier DoCopy on the same instance. FixReferenceUtils, DwgDatabase and Utils do the
 * reference fixing, file opening and per-file copying.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Connectivity.Request.Document;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Request.Document.Internal.ExtensionHandlers;
using Connectivity.Request.Document.Services;
using Connectivity.Request.Runtime;
using Connectivity.Request.Common.Internal.Utils;
using Connectivity.Services.Document;


namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    /// <summary>
    /// Registers this handler for each listed extension. All per-operation state lives in instance
    /// fields, so one instance carries state from one call to the next.
    /// </summary>
    [ExtensionHandler(new string[] { "dwg", "dws", "dgn", "hlm", "s01", "sht", "dgnlib", "rdl", "wdp" },
        FileOwner = FileOwner.AutoCAD)]
    internal class CopyExtensionHandler : ICopyExtensionHandler
    {
        #region data members

        // Holds "$/" until GetDependents replaces it with the cone node's folder or a computed
        // root; GetRootFolderName returns it.
        private VirtualFolder m_rootFolder = VirtualFolder.FromVirtualFolderPath("$/");
        // Maps each parent node to the manually added child dependencies that ExcludeAttachments
        // removed from it, so that IncludeAttachments can put them back on the same parent.
        private Dictionary<PluginOperationNode, List<PluginVersionDependency>> m_nodeToAttachDeps = new Dictionary<PluginOperationNode, List<PluginVersionDependency>>();

        // Set by DoCopy to the list it copies; PostCopy passes the same list to the reference
        // updates.
        private List<PluginOperationNode> m_opNodes;
        // Filled by SetupReferenceReplacements during DoCopy, then read by PostCopy; it is null
        // until DoCopy runs.
        private Dictionary<string, List<PluginVersionDependency>> m_oldRefMap;

        // The root of the dependency cone: the first node from GetDependents, or the node passed
        // to RecalculateAvailableOperations.
        private PluginOperationNode m_coneNode;
        // Set to true in GetDependents when the selected file is a project file; nothing in this
        // class sets it back to false. It switches operation choices, default types, folder
        // handling and copy restrictions.
        private bool m_bProjectCopy = false;
        // Recomputed on every CalculateAvailableOperations pass; true if any node's file is
        // cloaked.
        private bool m_hasCloakedFiles = false;

        #endregion data members



        #region ICopyExtensionHandler Members

        public bool OperationIsSupportedForSelection(RequestContext rContext,
                                                     FileVersion fv)
        {
            // Any non-null file version is accepted; the file type is not checked here.
            if (fv == null)
                return false;
            else
                return true;
        }

        public List<PluginOperationNode> RemoveDocumentation(RequestContext rContext,
                                                             List<PluginOperationNode> copyList)
        {
            // all dependents are supporting documentation
            return copyList;
        }

        public List<PluginOperationNode> IncludeDocumentation(RequestContext rContext,
                                                              List<PluginOperationNode> copyList)
        {
            return copyList;
        }

        // Restores what ExcludeAttachments removed: each stored dependency goes back on its
        // parent's ChildDependencies, and its node is appended to the list that was passed in.
        public List<PluginOperationNode> IncludeAttachments(RequestContext rContext,
                                                            List<PluginOperationNode> copyList)
        {
            // m_nodeToAttachDeps contains previously excluded attachments,
            // add those attachments back as child dependencies of appropiate nodes
            foreach (KeyValuePair<PluginOperationNode, List<PluginVersionDependency>> kvp in
                     m_nodeToAttachDeps)
            {
                foreach (PluginVersionDependency dep in kvp.Value)
                {
                    // The parent key is the same node object that ExcludeAttachments removed the
                    // dependency from, so the tree returns to its earlier shape.
                    kvp.Key.ChildDependencies.Add(dep);
                    copyList.Add(dep.OperationNode);
                }
            }

            // attachments have been added back in, so clear the dict
            m_nodeToAttachDeps.Clear();

            // Clearing the map means a second call adds nothing. The list returned is the caller's
            // list, changed in place.
            return copyList;
        }

        // Returns a new list, so the caller's list keeps its members, but the dependency graph
        // itself is changed: manual dependencies are removed from their parents'
        // ChildDependencies.
        public List<PluginOperationNode> ExcludeAttachments(RequestContext rContext,
                                                            List<PluginOperationNode> copyList)
        {
            List<PluginOperationNode> newCopyList = new List<PluginOperationNode>(copyList);

            //
            // ACD behavior is to exclude attachments that are manually added
            //

            //
            // for each node in copyList store references to parents that manually mark them as
            // attachments
            // note: this approach is an optimization typically copy lists will consist of
            // about 50% attachments
            PluginVersionDependency opDep;
            // Shared scratch variables: opDep receives the matching dependency, and opDeps is the
            // bucket for the current parent.
            List<PluginVersionDependency> opDeps;
            // Collects everything first and removes it afterwards, so neither copyList nor any
            // ChildDependencies list is changed while it is being iterated.
            foreach (PluginOperationNode node in copyList)
            {
                foreach (PluginOperationNode pnode in node.ParentDependencies)
                {
                    // Example: node C with parent P, where P's child entry for C has ManualAdd
                    // set, puts that entry in P's bucket. A parent whose entry for C was found
                    // automatically is left alone.
                    if (IsManualAttachedDependency(node, pnode, out opDep))
                    {
                        if (m_nodeToAttachDeps.ContainsKey(pnode))
                        {
                            opDeps = m_nodeToAttachDeps[pnode];
                        }
                        else
                        {
                            opDeps = new List<PluginVersionDependency>();
                            m_nodeToAttachDeps.Add(pnode, opDeps);
                        }

                        opDeps.Add(opDep);
                    }
                }
            }

            // remove the attachments
            foreach (KeyValuePair<PluginOperationNode, List<PluginVersionDependency>> kvp in
                     m_nodeToAttachDeps)
            {
                // Each stored dependency is removed from its parent's child list, and one
                // occurrence of its node is removed from the new copy list.
                foreach (PluginVersionDependency dep in kvp.Value)
                {
                    kvp.Key.ChildDependencies.Remove(dep);
                    newCopyList.Remove(dep.OperationNode);
                }
            }

            return newCopyList;
        }

        // Must be called before the other operation methods. It builds the dependents, records the
        // cone node and project mode, assigns available and default operations, and picks the root
        // folder.
        public List<PluginOperationNode> GetDependents(RequestContext rContext,
                                                       FileVersion fileVersion,
                                                       bool includeRelatedDocs,
                                                       bool getLatest)
        {
            FixReferenceUtils pFix = new FixReferenceUtils(rContext);
            GetFileVersionDependentsHelper childDepHelper =
                new GetFileVersionDependentsHelper(fileVersion);

            // The breadcrumb flag passed to the helper follows the lifecycle's consumable state.
            bool bShowBreadCrumb = fileVersion.LifecycleInfo.IsConsumable;
            List<PluginOperationNode> dependents =
                childDepHelper.GetChildDependents(rContext, true, getLatest,
                                                  Connectivity.Services.Document.File.Attributes.None,
                                                  bShowBreadCrumb);

            // Runs before the operation calculation, which reads each node's VirtualPaths and
            // VirtualPath.
            childDepHelper.GetVirtualPaths(rContext, dependents);

            // store the cone node
            m_coneNode = dependents[0];

            // if the root is a project file then handle like a project copy
            if (pFix.IsAceProjectFile(fileVersion.Name))
                m_bProjectCopy = true;

            // The project flag must be set first, because CalculateAvailableOperations and
            // SetDefaultOpTypes both branch on it. Available operations are set before default
            // types, because SetDefaultOpTypes asks whether the cone supports Copy.
            CalculateAvailableOperations(rContext, dependents);

            SetDefaultOpTypes(rContext, dependents);

            // if project copy the rootfolder is the folder of the cone node
            if (m_bProjectCopy == true)
            {
                // A project copy is rooted at the project file's own folder instead of a folder
                // computed from all dependents.
                m_rootFolder = m_coneNode.VirtualPath;
            }
            else
            {
                m_rootFolder = CalculateRootFolder(rContext, dependents);
            }

            return dependents;
        }

        // Returns true when the user cancelled, not when the copy succeeded. Reference
        // replacements are prepared before any file is copied, and the copy is skipped if that
        // step was cancelled.
        public bool DoCopy(RequestContext rContext,
                           IProgressNotifier iProgressNotifier,
                           List<PluginOperationNode> depNodes,
                           out List<PluginStatus> copyResults)
        {
            FixReferenceUtils pFix = new FixReferenceUtils(rContext);
            bool bCanceled = false;
            copyResults = new List<PluginStatus>();

            // A new map for each copy, so a later PostCopy works only with this copy's references.
            m_oldRefMap = new Dictionary<string, List<PluginVersionDependency>>();
            m_opNodes = depNodes;

            // set up the reference replacements
            bCanceled = pFix.SetupReferenceReplacements(iProgressNotifier, m_oldRefMap,
                                                        m_opNodes, copyResults);

            if (bCanceled == false)
                bCanceled = CopyFiles(rContext, iProgressNotifier, m_opNodes, copyResults);

            return bCanceled;
        }

        // Returns true on cancellation. mapProjectNodeUsed is always returned as an empty
        // dictionary.
        public bool PostCopy(RequestContext rContext,
                             IProgressNotifier iProgressNotifier,
                             out List<PluginStatus> copyResults,
                             out Dictionary<PluginOperationNode, string> mapProjectNodeUsed)
        {
            FixReferenceUtils pFix = new FixReferenceUtils(rContext);
            copyResults = new List<PluginStatus>();
            mapProjectNodeUsed = new Dictionary<PluginOperationNode, string>();
            bool bCanceled = false;

            if (m_bProjectCopy == true)
            {
                // In project mode, project references are updated before general references; if
                // that step is cancelled, the general update is skipped.
                bCanceled = pFix.UpdateAllProjectReferences(rContext, iProgressNotifier,
                                                            m_oldRefMap, m_opNodes,
                                                            copyResults);
            }

            if (bCanceled == false)
                bCanceled = pFix.UpdateAllReferences(rContext, iProgressNotifier, m_oldRefMap,
                                                     m_opNodes, copyResults);

            return bCanceled;
        }

        public string GetOperationStateRestriction(RequestContext rContext,
                                                   PluginOperationNode.FileOperationType newOpType,
                                                   PluginOperationNode opNode)
        {
            // must return null if no restrictions
            return null;
        }

        // Reruns only the operation calculation with a new cone. Default operation types, the root
        // folder and the project flag stay as GetDependents left them.
        public void RecalculateAvailableOperations(RequestContext rContext,
                                                   List<PluginOperationNode> copyFilesList,
                                                   PluginOperationNode coneNode)
        {
            m_coneNode = coneNode;
            CalculateAvailableOperations(rContext, copyFilesList);
        }

        // Returns null when there is no restriction. In project mode every file is accepted, and
        // files other than dwg are never opened.
        public string GetCopyRestrictions(RequestContext rContext,
                                          string fullFileName,
                                          PluginOperationNode rootOpNode)
        {
            FixReferenceUtils pFix = new FixReferenceUtils(rContext);
            // must return null if no restrictions
            string restrictions = null;

            if (m_bProjectCopy == true)
                return restrictions;

            // check to see if the file is dwg
            if (pFix.IsDwgFile(fullFileName) == true)
            {
                DwgDatabase dwgDb = null;
                int iType;

                try
                {
                    // If opening throws, dwgDb is still null, so the catch returns before any
                    // Close call is needed.
                    dwgDb = new DwgDatabase(pFix, fullFileName, FileShare.ReadWrite, out iType);
                }
                catch (Exception ex)
                {
                    // corrupt dwg will throw exception during open

                    // Here are some possibilities.
                    // 1. It could be that Vault thinks the file is a .dwg based on the file
                    //    extension and does not check the file type. The file could actually
                    //    be something else. The ACI will fail to open the file in that case.
                    // 2. It could be that the ACI cannot open the file because the file
                    //    is corrupted. Fail in that case.
                    // 3. It could be an .rdl and it could fail to open the file.  In that case
                    //    ADT 2.0 cannot copy it.
                    return ex.Message;
                }

                // check to see if it is a supported version or not
                bool bIsSupported = dwgDb.IsSupportedFileVersion();

                // file is not supported
                if (bIsSupported == false)
                {
                    // The database is closed on both the unsupported and the supported path before
                    // the method returns.
                    dwgDb.Close();

                    // The message is a resource string for a drawing version that is too old.
                    return Resource.copyDesignACADOldVersion;
                }
                // close the database
                dwgDb.Close();
            }

            return restrictions;
        }

        // Lists the operations the node could switch to: each candidate that is supported, checked
        // with checkAdditional set to true, and is not the node's current type. Example: with Copy
        // and Reference supported and a current type of Reference, the result is just [Copy].
        public PluginOperationNode.FileOperationType[] GetAvailableOperations(RequestContext rContext,
                                                                              PluginOperationNode opNode)
        {
            PluginOperationNode.FileOperationType[] availOps = null;
            List<PluginOperationNode.FileOperationType> listOps =
                new List<PluginOperationNode.FileOperationType>();

            /// DSOWN is not supported for ACD files.
            /// Avoid asking for currently identified type which could be DSOWN.
            PluginOperationNode.FileOperationType[] opTypes = new PluginOperationNode.FileOperationType[]{ PluginOperationNode.FileOperationType.Copy,
                                                                                                           PluginOperationNode.FileOperationType.Reference,
                                                                                                           PluginOperationNode.FileOperationType.Reference_DoLatest,
                                                                                                           PluginOperationNode.FileOperationType.Copy_AddToVault};
            foreach (PluginOperationNode.FileOperationType opType in opTypes)
            {
                if (IsOperationSupported(rContext, opNode, opType, true) && opNode.OperationType != opType)
                    listOps.Add(opType);
            }

            // Copies the collected list into a fixed array of exactly that length, so when nothing
            // is available the result is empty, not null.
            int i = 0;
            availOps = new PluginOperationNode.FileOperationType[listOps.Count];
            foreach (PluginOperationNode.FileOperationType opType in listOps)
            {
                availOps[i] = opType;
                i++;
            }

            return availOps;
        }

        public void MatchName(RequestContext rContext,
                              PluginOperationNode opNode)
        {
            // File names are not matched for these files; the call does nothing.
            return;
        }

        public bool IsFileAffectedByChildDeps(RequestContext rContext,
                                              PluginOperationNode opNode)
        {
            // Every node is treated as affected by its children.
            return true;
        }

        public PluginStateChangeAction GetStateChangeAction(RequestContext rContext,
                                                            PluginOperationNode.FileOperationType newOp,
                                                            PluginOperationNode opNode)
        {
            // Every change of operation type is handled by changing state, whatever the new
            // operation is.
            return PluginStateChangeAction.ChangeState;
        }

        public bool IsDocumentationAvailable(RequestContext rContext)
        {
            // Documentation handling is not offered: the documentation queries return false and
            // RemoveDocumentation and IncludeDocumentation return their input unchanged.
            return false;
        }

        public bool IsSupportingDocumentation(RequestContext rContext,
                                              FileVersion fv)
        {
            return false;
        }

        public bool IsProjectFile(RequestContext rContext,
                                  string fileName)
        {
            // Always false here; GetDependents uses FixReferenceUtils to detect project files
            // instead.
            return false;
        }

        public VirtualFolder GetRootFolderName(RequestContext rContext)
        {
            return m_rootFolder;
        }

        public bool GetCopyToNewFolder(RequestContext rContext)
        {
            // Copying into a new folder is requested only in project mode.
            if (m_bProjectCopy == true)
                return true;
            else
                return false;
        }

        public VirtualFolder GetBaseFolderName(RequestContext rContext)
        {
            // A fixed "$/" base, used by CalculateAvailableOperations to decide where Copy is
            // offered.
            return VirtualFolder.FromVirtualFolderPath("$/");
        }

        public string GetDataLossWarnings(RequestContext rContext,
                                          List<PluginOperationNode> parentsList,
                                          out List<PluginStatus> warningsList)
        {
            // No data-loss warnings are produced; both the out list and the return value are null.
            warningsList = null;
            return null;
        }

        public void SetUpdatePartNumber(RequestContext rContext,
                                        bool updatePartNumer)
        {
            // Part numbers are not supported, so the setter ignores its argument and the getters
            // return false.
            return;
        }

        public bool GetUpdatePartNumber(RequestContext rContext)
        {
            return false;
        }

        public bool GetSupportsPartNumber(RequestContext rContext)
        {
            return false;
        }

        public bool GetHasCloakedFiles(RequestContext rContext)
        {
            // Reflects the most recent CalculateAvailableOperations pass, from GetDependents or
            // RecalculateAvailableOperations.
            return m_hasCloakedFiles;
        }

        public bool GetConifyChildren(RequestContext rContext)
        {
            // Children are brought into the cone only in project mode.
            if (m_bProjectCopy)
                return true;
            else
                return false;
        }

        public string ValidateReplaceFile(RequestContext rContext, Connectivity.Services.Document.File originalFile,
                                          Connectivity.Services.Document.File newFile)
        {
            // An empty string, not null, is returned for every replacement pair.
            return String.Empty;
        }

        public bool IsOutOfConeLibrary(RequestContext rContext,
                                       PluginOperationNode opNode)
        {
            // No node is reported as an out-of-cone library.
            return false;
        }

        public bool IsOperationSupported(RequestContext rContext,
                                         PluginOperationNode opNode,
                                         PluginOperationNode.FileOperationType opType,
                                         bool checkAdditional)
        {
            Utils cpyHandlerUtils = new Utils(rContext);
            // Delegates to Utils and passes this handler, so the answer depends on Utils, which
            // can call back into this class.
            return cpyHandlerUtils.IsOperationSupported(this, opNode, opType, checkAdditional);
        }
        #endregion ICopyExtensionHandler Members





        #region Helper methods
        // Finds the first entry in parentNode's children that points to node; it returns true only
        // if that entry has ManualAdd set.
        private bool IsManualAttachedDependency(PluginOperationNode node,
                                                PluginOperationNode parentNode,
                                                out PluginVersionDependency dependency)
        {
            bool bAttached = false;
            dependency = null;

            foreach (PluginVersionDependency pDep in
                     parentNode.ChildDependencies)
            {
                if (pDep.OperationNode == node && pDep.ManualAdd == true)
                {
                    bAttached = true;
                    dependency = pDep;
                    break;
                }
            }

            return bAttached;
        }

        // Rebuilds each node's available operations from zero. The first matching case wins:
        // shared or cloaked, then cone root, then everything else, with project mode changing the
        // choices in each case.
        private void CalculateAvailableOperations(RequestContext rContext,
                                                  List<PluginOperationNode> dependents)
        {
            FixReferenceUtils pFix = new FixReferenceUtils(rContext);
            VirtualFolder baseFolder = GetBaseFolderName(rContext);
            m_hasCloakedFiles = false;

            foreach (PluginOperationNode node in dependents)
            {
                // A node already set by ResetChildrenOnSharedParent in this pass keeps those
                // settings. Its flag is cleared so that the next pass recalculates it. Example: in
                // [A root, B shared, C child of B], handling B marks C, and when the loop reaches
                // C it only clears the flag.
                if (node.OperationProcessed == true)
                {
                    node.SetOperationProcessed(rContext, false);
                    continue;
                }

                // Clears all bits before adding supported ones, so nothing stays from an earlier
                // pass.
                node.SetAvailableOperations(rContext, 0);

                if (node.FileVersion.File.Cloaked == true)
                {
                    // Cloaked files may not be checked out; the flag set here feeds
                    // GetHasCloakedFiles.
                    node.SetCheckoutAllowed(rContext, false);
                    m_hasCloakedFiles = true;
                }

                // This test comes before the cone test, so a cloaked or multi-path cone node is
                // treated as shared, not as the root.
                if (node.VirtualPaths.Count > 1 || node.FileVersion.File.Cloaked == true)
                {
                    // -----------------------------------------------
                    // (4) SHARED dependent in the Vault folder
                    //     -> ref, copy or add-ref
                    // -----------------------------------------------
                    if (m_bProjectCopy == true)
                    {
                        node.SetOperationSupported(rContext,
                            PluginOperationNode.FileOperationType.Copy, true);
                        node.SetOperationSupported(rContext,
                            PluginOperationNode.FileOperationType.Copy_AddToVault, true);
                    }
                    else
                    {
                        node.SetOperationSupported(rContext,
                            PluginOperationNode.FileOperationType.Reference, true);
                    }
                    // Children of a shared node are forced to Reference-only, all the way down.
                    ResetChildrenOnSharedParent(rContext, node);
                }
                else if (node == m_coneNode)
                {
                    // -----------------------------------------------
                    // (1) Dependent is root -> copy
                    // -----------------------------------------------
                    if (m_bProjectCopy == true)
                    {
                        node.SetOperationSupported(rContext,
                            PluginOperationNode.FileOperationType.Copy, true);
                        node.SetCopyNameType(rContext, PluginOperationNode.GenCopyFileName.Copy);
                    }
                    else if (dependents.Count == 1)
                    {
                        node.SetOperationSupported(rContext,
                            PluginOperationNode.FileOperationType.Copy, true);
                    }
                    else
                    {
                        node.SetOperationSupported(rContext,
                            PluginOperationNode.FileOperationType.Copy, true);
                        node.SetOperationSupported(rContext,
                            PluginOperationNode.FileOperationType.Reference, true);
                    }
                }
                else
                {
                    if (m_bProjectCopy == true)
                    {
                        // -----------------------------------------------
                        // (7) Dependent located in the Vault folder under the root
                        //     Project copy - even if the file is in the Vault we copy it
                        // -----------------------------------------------
                        node.SetOperationSupported(rContext,
                            PluginOperationNode.FileOperationType.Copy, true);
                        node.SetOperationSupported(rContext,
                            PluginOperationNode.FileOperationType.Copy_AddToVault, true);
                    }
                    else
                    {
                        // -----------------------------------------------
                        // (5) Dependent in the Vault folder not under the root
                        // -----------------------------------------------
                        VirtualFolder pFolder = node.VirtualPath;
                        // A node with no virtual path gets no operation in non-project mode, so
                        // its available operations stay at zero.
                        if (pFolder != null)
                        {
                            // Folders at or under the base folder may be copied, unless the node
                            // is a dependent that cannot be fixed, which stays Reference-only.
                            if (pFolder.IsEqualOrSubFolderOf(baseFolder, true) == true)
                            {
                                // We can now support copy when the dependent is a non-fixable 
                                // dependent of a DWG parent or if it is a DWG non-fixable dependent.
                                if (IsNonFixableDwgDependent(rContext, node) == true)
                                    node.SetOperationSupported(rContext,
                                        PluginOperationNode.FileOperationType.Reference, true);
                                else
                                {
                                    node.SetOperationSupported(rContext,
                                        PluginOperationNode.FileOperationType.Copy, true);
                                    node.SetOperationSupported(rContext,
                                        PluginOperationNode.FileOperationType.Reference, true);
                                }
                            }
                            else
                            {
                                node.SetOperationSupported(rContext,
                                    PluginOperationNode.FileOperationType.Reference, true);
                            }
                        }
                    }
                    
                    // Auto-publishing documentation only changes the copy naming; the supported
                    // operations set above stay as they are.
                    if (node.IsAutoPublishingDocumentation(rContext) == true)
                    {
                        // -----------------------------------------------
                        // (2) Supporting doc and publish
                        // -----------------------------------------------
                        node.SetCopyNameType(rContext,
                            PluginOperationNode.GenCopyFileName.AceDocGen);
                    }
                    // Applies only in project mode and only to config files, whichever
                    // supported-operation branch ran above.
                    if (m_bProjectCopy == true && pFix.IsAceConfigFile(node.FileVersion.Name) == true)
                    {
                        // config files have special algorithm to verify it does not conflict
                        // an existing vault knamed {file name} - {config name}
                        node.SetCopyNameType(rContext,
                            PluginOperationNode.GenCopyFileName.AceDocGen);
                    }                        
                }
            }
        }

        // Project mode makes every node Copy. Otherwise the cone is Copy and the rest are
        // Reference, except auto-publishing documentation that is a direct child of the cone while
        // the cone supports Copy.
        private void SetDefaultOpTypes(RequestContext rContext,
                                       List<PluginOperationNode> dependents)
        {
            foreach (PluginOperationNode opNode in dependents)
            {
                if (m_bProjectCopy == true || opNode == m_coneNode)
                {
                    opNode.SetOperationType(rContext,
                        PluginOperationNode.FileOperationType.Copy);
                }
                else
                {
                    opNode.SetOperationType(rContext,
                        PluginOperationNode.FileOperationType.Reference);

                    // The cone check uses checkAdditional set to false.
                    if (opNode.IsAutoPublishingDocumentation(rContext) == true &&
                        IsOperationSupported(rContext, m_coneNode,
                                             PluginOperationNode.FileOperationType.Copy, false) == true)
                    {
                        // find out if supporting doc is a child of file in
                        // Vault of a different supporting doc
                        foreach (PluginOperationNode opParent in opNode.ParentDependencies)
                        {
                            // Only a direct parent counts; documentation that hangs off some other
                            // node stays Reference.
                            if (opParent == m_coneNode)
                            {
                                opNode.SetOperationType(rContext,
                                    PluginOperationNode.FileOperationType.Copy);
                                break;
                            }
                        }
                    }
                }
            }
        }

        // Only the cone and its ordinary dependents decide the root folder. Documentation, manual
        // attachments, dependents that cannot be fixed and library files are filtered out first.
        private VirtualFolder CalculateRootFolder(RequestContext rContext,
                                                  List<PluginOperationNode> dependents)
        {
            List<PluginOperationNode> newDepList = new List<PluginOperationNode>();

            // remove supporting documentation or attachments since those
            // folderpaths are not a factor in determining the root folder
            foreach (PluginOperationNode opNode in dependents)
            {
                if (opNode == m_coneNode)
                {
                    newDepList.Add(opNode);
                }
                else if (opNode.IsAutoPublishingDocumentation(rContext) == false &&
                         this.IsManuallyAttachedDependent(opNode) == false &&
                         this.IsNonFixableDwgDependent(rContext, opNode) == false &&
                         this.IsLibraryFolderDependent(opNode) == false)
                {
                    newDepList.Add(opNode);
                }
            }

            // The filtered list is passed with "$/" as the base folder.
            return VirtualFolder.CalculateRootFolder(newDepList,
                                                     VirtualFolder.FromVirtualFolderPath("$/"));
        }

        // Forces every unprocessed descendant to Reference-only. The processed flag is set before
        // the recursion, so a node reached twice through different parents, or through a cycle, is
        // handled once.
        private void ResetChildrenOnSharedParent(RequestContext rContext,
                                                 PluginOperationNode opNode)
        {
            foreach (PluginVersionDependency depVersion in opNode.ChildDependencies)
            {
                PluginOperationNode node = depVersion.OperationNode;
                // Children already processed are skipped, together with their whole subtree.
                if (node.OperationProcessed == false)
                {
                    node.SetAvailableOperations(rContext, 0);

                    node.SetOperationSupported(rContext,
                        PluginOperationNode.FileOperationType.Reference, true);
                    node.SetOperationType(rContext,
                        PluginOperationNode.FileOperationType.Reference);

                    node.SetOperationProcessed(rContext, true);

                    if (node.ChildDependencies.Count > 0)
                        ResetChildrenOnSharedParent(rContext, node);
                }
            }
        }

        // True when the node is neither a dwg nor auto-publishing documentation, and some dwg
        // parent lists it as an automatic, not manual, child whose reference FixReferenceUtils
        // reports as not fixable.
        private bool IsNonFixableDwgDependent(RequestContext rContext,
                                              PluginOperationNode opNode)
        {
            FixReferenceUtils pFix = new FixReferenceUtils(rContext);
            bool bIsNonFixableDwg = false;

            if (pFix.IsDwgFile(opNode.FileVersion.Name) == false &&
                opNode.IsAutoPublishingDocumentation(rContext) == false)
            {
                // pick any parent that is a dwg
                foreach (PluginOperationNode opParent in opNode.ParentDependencies)
                {
                    if (pFix.IsDwgFile(opParent.FileVersion.Name) == true)
                    {
                        // now figure out if our current dependent is non-fixable
                        foreach (PluginVersionDependency childDep in
                                 opParent.ChildDependencies)
                        {
                            if (childDep.OperationNode == opNode &&
                                childDep.ManualAdd == false &&
                                !pFix.IsFixableDependent(opParent.FileVersion.Name, opNode.FileVersion.Name))
                            {
                                bIsNonFixableDwg = true;
                                // This exits only the child loop; the parent loop goes on, but the
                                // result cannot go back to false.
                                break;
                            }
                        }
                    }
                }
            }

            return bIsNonFixableDwg;
        }

        // True if any parent's first child entry for this node was manually added. Each parent is
        // checked on its own, so one manual parent is enough.
        private bool IsManuallyAttachedDependent(PluginOperationNode opNode)
        {
            bool bIsMan = false;
            foreach (PluginOperationNode opParent in opNode.ParentDependencies)
            {
                foreach (PluginVersionDependency childDep in opParent.ChildDependencies)
                {
                    if (childDep.OperationNode == opNode)
                    {
                        if (childDep.ManualAdd == true)
                            bIsMan = true;

                        break;
                    }
                }
            }

            return bIsMan;
        }

        // True if any folder containing the file is a library folder.
        private bool IsLibraryFolderDependent(PluginOperationNode opNode)
        {
            bool isLibDep = false;
            Folder[] fArray = opNode.FileVersion.File.ParentFolders;
            foreach (Folder f in fArray)
            {
                if (f.IsLibrary == true)
                {
                    isLibDep = true;
                    break;
                }
            }
            return isLibDep;
        }

        // Goes through the nodes in order and returns true if cancelled. Cancellation is checked
        // before each node, so the nodes already handled stay copied and the rest are skipped.
        private bool CopyFiles(RequestContext rContext,
                               IProgressNotifier iProgressNotifier,
                               List<PluginOperationNode> opNodes,
                               List<PluginStatus> copyResults)
        {
            bool bCanceled = false;
            foreach (PluginOperationNode opNode in opNodes)
            {
                if (iProgressNotifier.CancellationPending == true)
                {
                    bCanceled = true;
                    break;
                }

                // Progress moves once for every node, whatever its operation type, so the count
                // matches the list length.
                iProgressNotifier.IncrementProgress();

                // Only Copy nodes update the status text, which is formatted from the original and
                // new names and made readable with the platform's directory separator.
                if (opNode.OperationType == PluginOperationNode.FileOperationType.Copy)
                {
                    FolderUtils optFolder = new FolderUtils(rContext);
                    string lblTxt = String.Format(Resource.copyFileLabel,
                                                  opNode.OriginalFileName,
                                                  opNode.NewFileName);
                    iProgressNotifier.Status =
                        optFolder.FormatUserReadablePath(lblTxt, System.IO.Path.DirectorySeparatorChar);
                }

                // CopyFile is called for every node, not only Copy nodes. Only non-null statuses
                // are added to the results.
                Utils cpyHandlerUtils = new Utils(rContext);
                PluginStatus stat = cpyHandlerUtils.CopyFile(opNode);
                if (stat != null)
                    copyResults.Add(stat);
            }

            return bCanceled;
        }
        #endregion Helper methods
    }
}
