using System;
using System.Collections.Generic;

using Connectivity.Services.Document;
using Connectivity.Request.Runtime;
using Connectivity.Request.Document.ApplicationFramework;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Request.Common.Currency;

namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    /// <summary>
    /// Registered for all these extensions, so moves of any of these file types come through this
    /// handler.
    /// </summary>
    [Connectivity.Request.Document.Services.ExtensionHandler(new string[]
        { "dwg", "dws", "dgn", "hlm", "s01", "sht", "dgnlib", "rdl", "wdp" },
        FileOwner=Connectivity.Request.Document.Currency.ExtensionHandler.FileOwner.AutoCAD )]
    public class MoveExtensionHandler : IMoveExtensionHandler
    {
        public MoveExtensionHandler()
        {
        }

        #region IMoveExtensionHandler Members

        // A file never reports needing its own references updated. Parents are always traversed
        // instead, through ParentNeedsUpdateReferences.
        public bool FileNeedsUpdateReferences(RequestContext rContext, Connectivity.Services.Document.FileVersion.Path vp)
        {
            return false;
        }

        public bool ParentNeedsUpdateReferences(RequestContext rContext, Connectivity.Services.Document.FileVersion.Path parentVp, VirtualFolder selectFolder)
        {
            // parents always need to be traversed, whether they need a reference change or not
            return true;
        }

        // Only NonLatestUpdatable nodes are ever excluded. Such a node is kept when at least one
        // parent or one child is LatestUnlocked. For example, a non-latest node whose links all
        // point to non-latest files is excluded.
        public void OptimizeFilesToBeUpdated(RequestContext rContext, List<PluginOperationNode> opNodes, out List<PluginOperationNode> excludeList)
        {
            excludeList = new List<PluginOperationNode>();

            foreach (PluginOperationNode opNode in opNodes)
            {
                
                // only nonlatest files with parents or children
                if (opNode.OperationType == PluginOperationNode.FileOperationType.NonLatestUpdatable)
                {
                    if (0 == opNode.ParentDependencies.Count && 0 == opNode.ChildDependencies.Count)
                    {
                        // files that don't need any reference modification that
                        // don't need to be added
                        excludeList.Add(opNode);
                    }
                    else
                    {
                        // Starts out excluded. Each check below can only clear the flag, never set
                        // it.
                        bool excludeFile = true;

                        // if any parent is not a sandbox file, don't exclude it
                        if (excludeFile)
                        {
                            foreach (PluginOperationNode parent in opNode.ParentDependencies)
                            {
                                if (parent.OperationType == PluginOperationNode.FileOperationType.LatestUnlocked)
                                {
                                    excludeFile = false;
                                    break;
                                }
                            }
                        }

                        // if any kid is a library file, don't exclude it
                        if (excludeFile)
                        {
                            foreach (PluginVersionDependency childDep in opNode.ChildDependencies)
                            {
                                PluginOperationNode childOpNode = childDep.OperationNode;
                                if (childOpNode.OperationType == PluginOperationNode.FileOperationType.LatestUnlocked)
                                {
                                    excludeFile = false;
                                    break;
                                }
                            }
                        }

                        // exclude this non-latest file from the list
                        if (excludeFile)
                        {
                            excludeList.Add(opNode);
                        }
                    }
                }
            }
        }

        public List<PluginOperationNode> GatherAdditionalDependencies(RequestContext rContext, PluginOperationNode rootOpNode, out string restriction)
        {
            restriction = string.Empty;
            return new List<PluginOperationNode>();
        }

        // Must run before UpdateReferences on the same instance, because it rebuilds the reference
        // map that UpdateReferences consumes. Each call replaces any earlier map.
        public bool GatherReferences(RequestContext rContext, PluginOperationNode parentNode, List<PluginOperationNode> filesList,
            IProgressNotifier progressNotifier, out List<PluginStatus> results)
        {
            FixReferenceUtils fixRefUtils = new FixReferenceUtils(rContext);
            results = new List<PluginStatus>();

            // setup an out mapping from files to all of it's parents
            m_oldRefMap = new Dictionary<string, List<PluginVersionDependency>>();

            progressNotifier.NumFiles =  filesList.Count * 2; // This gets called before files are changed and after files are changed
            return fixRefUtils.SetupReferenceReplacements(progressNotifier, m_oldRefMap, filesList, results);
        }

        // Null until GatherReferences runs. Filled by SetupReferenceReplacements and read by
        // UpdateAllReferences.
        private Dictionary<string, List<PluginVersionDependency>> m_oldRefMap;

        public bool UpdateReferences(RequestContext rContext, PluginOperationNode parentNode, List<PluginOperationNode> filesList,
            IProgressNotifier progressNotifier, out List<PluginStatus> results, out PluginOperationNode projectNode)
        {
            FixReferenceUtils fixRefUtils = new FixReferenceUtils(rContext);
            projectNode = null;

            results = new List<PluginStatus>();
            // update all files that have Dependencies, known as parents in this api
            progressNotifier.NumFiles = (null == m_oldRefMap) ? 0 : m_oldRefMap.Count;

            // really update the references now.
            return fixRefUtils.UpdateAllReferences(rContext, progressNotifier, m_oldRefMap, filesList, results);
        }

        /// <summary>
        /// override to provide the custom restrictions for this file
        /// </summary>
        public List<RequestStringInformation> GetVaultMoveRestrictions(RequestContext rContext, List<File> filesList, Folder targetFolder, bool shareFile)
        {
            List<RequestStringInformation> restrictions = new List<RequestStringInformation>();
            return restrictions;
        }

        /// <summary>
        /// override to provide the custom restrictions for a post vault move for this file
        /// </summary>
        public bool PostVaultMove(RequestContext rContext, FileVersion fv, Folder sourceFolder, Folder destFolder)
        {
            return false;
        }

        /// <summary>
        /// always returns false because AutoCAD doesn't need to run a pre-update check
        /// </summary>
        public bool IsPrecheckRequired(RequestContext rContext, FileVersion fv, string fileName)
        {
            return false;
        }

        // The empty string means no restriction.
        public string GetMoveRestrictions(RequestContext rContext, FileVersion fv, string fullFileName)
        {
            return string.Empty;
        }
        /// <summary>
        /// Process the passed targetFolder and test if its a valid target folder for a move
        /// </summary>
        public List<string> IsTargetLocationValid(RequestContext rContext, Folder targetFolder, List<File> fileList)
        {
            List<string> issues = new List<string>();
            return issues;
        }

        public void CheckMoveValidity(RequestContext rContext, List<PluginOperationNode> opNodes, List<string> issues)
        {
            CheckForAceProjectFiles(rContext, opNodes, issues);
        }

        public bool ReferencesAreRelativeToParent(RequestContext rContext, FileVersion fv)
        {
            return true;
        }
       
        // For each Ace project file, the first child whose operation type differs from the
        // project's adds moveAceFolder and ends the whole check. So at most one issue is added per
        // call.
        private void CheckForAceProjectFiles(RequestContext rContext, List<PluginOperationNode> opNodes, List<string> issues)
        {
            FixReferenceUtils referenceUtils = new FixReferenceUtils(rContext);
            foreach (PluginOperationNode opNode in opNodes)
            {
            // Recognition is by file name only.
            if ( referenceUtils.IsAceProjectFile( opNode.FileVersion.Name ) ) // we have a .ac project file
                {
                    foreach (PluginVersionDependency dependency in opNode.ChildDependencies)
                    {
                        // any dependency that isnt updateable requires the user move the whole folder
                        if (opNode.OperationType != dependency.OperationNode.OperationType)
                        {
                            issues.Add (Resource.moveAceFolder);
                            return;
                        }
                    }
                }
            }
        }

        // Walks the node's child dependencies. Returns true when a child in a different operation
        // type is linked as AutoCAD or untyped, and IsFixableDependent rejects it. Links of any
        // other type never block.
        private bool ParentHasNonFixableReferences(RequestContext rContext, PluginOperationNode opNode)
        {
            FixReferenceUtils referenceUtils = new FixReferenceUtils(rContext);
            // if any parent of the lib part is non-latest or a project then we cant update references to this dwg
            foreach (PluginVersionDependency dependency in opNode.ChildDependencies)
            {
                // any dependency that isnt updateable requires the user move the whole folder
                if (opNode.OperationType != dependency.OperationNode.OperationType)
                {
                    if (dependency.LinkType == "AutoCAD" || dependency.LinkType == string.Empty)
                       if (false == referenceUtils.IsFixableDependent(opNode.FileVersion.Name, dependency.OperationNode.FileVersion.Name))
                       {
                           return true;
                       }
                }
            }

            return false;
        }
        

        public bool CanUpdateReferences(RequestContext rContext)
        {
            return true;
        }

        // Returns false when a non-fixable link blocks the node, or when the node is an Ace
        // project file with a child in a different state.
        public bool CanUpdateReferences(RequestContext rContext, PluginOperationNode opNode)
        {
            bool canFixRefs = true;

            // if this node has a parent in a different state and this child isn't 
            // a ixed type then don't let this node move
            if (ParentHasNonFixableReferences(rContext, opNode))
            {
                return false;
            }

            List<string> issues = new List<string>();
            List<PluginOperationNode> opNodes = new List<PluginOperationNode>();
            opNodes.Add(opNode);
            CheckForAceProjectFiles(rContext, opNodes, issues);
            canFixRefs = (0 == issues.Count);

            return canFixRefs;
        }

        public List<PluginOperationNode> GetRestrictionsListRequiredFiles(RequestContext rContext, List<File> filesList)
        {
            List<PluginOperationNode> opNodes = new List<PluginOperationNode>();
            return opNodes;
        }

        // True only when exactly one of the two nodes is NonLatestUpdatable. Both or neither gives
        // false, and so does a null node.
        public bool DoesChildReferenceNeedToBeUpdated(RequestContext rContext, PluginOperationNode ParentOpNode, PluginOperationNode ChildOpNode)
        {
            if (null == ParentOpNode || null == ChildOpNode)
            {
                return false;
            }

            bool DoRefsNeedUpdate = true;

            if (ParentOpNode.OperationType == PluginOperationNode.FileOperationType.NonLatestUpdatable &&
                ChildOpNode.OperationType == PluginOperationNode.FileOperationType.NonLatestUpdatable)
            {
                DoRefsNeedUpdate = false;
            }

            if (ParentOpNode.OperationType != PluginOperationNode.FileOperationType.NonLatestUpdatable &&
                ChildOpNode.OperationType != PluginOperationNode.FileOperationType.NonLatestUpdatable)
            {
                DoRefsNeedUpdate = false;
            }

            return DoRefsNeedUpdate;
        }

        #endregion IMoveExtensionHandler Members 
    }
}
