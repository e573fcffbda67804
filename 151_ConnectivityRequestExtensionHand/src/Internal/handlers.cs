using System;
using System.Collections.Generic;
using System.Linq;

namespace Connectivity.Request.ExtensionHandler.Dwg.Internal
{
    using Connectivity.Request.Common;
    using Connectivity.Request.Common.Currency;
    using Connectivity.Request.Common.Services;
    using Connectivity.Request.Common.Util;
    using Connectivity.Request.Document.Currency;
    using Connectivity.Request.Document.Currency.ExtensionHandler;
    using Connectivity.Request.Document.Internal;
    using Connectivity.Request.Document.Internal.ExtensionHandlers;
    using Connectivity.Request.Document.Services;
    using Connectivity.Request.Runtime;
    using Connectivity.Request.Runtime.Services;
    using Connectivity.Services.Document;

    /// <summary>
    /// Plugin used to apply certain operations to AutoCAD Document types.
    /// </summary>
    [ExtensionHandler(new string[] { "dwg" })]
    internal class MoveExtensionHandler : IMoveExtensionHandler, IDisposable
    {
        // Delegates per file owner, created on first use. A request that touches only one kind of
        // file never creates the other handler.
        IMoveExtensionHandler m_invHandler;
        IMoveExtensionHandler m_acadHandler;

        Guid m_invGuid;
        Guid m_acadGuid;

        // A single utility instance creates and tracks both delegates, so Dispose removes them
        // through the same object.
        ExtenionHandlerUtil m_handlerUtil;

        /// <summary>
        /// Initializes a new instance of the MoveExtensionHandler class.
        /// </summary>
        public MoveExtensionHandler()
        {

        }

        #region IDisposable Members

        // Removes only delegates the utility still holds. A handler that was never created, or was
        // already removed, is skipped by the ContainsHandler check. A second Dispose call
        // therefore does nothing.
        public void Dispose()
        {
            if (m_handlerUtil != null)
            {
                if (m_handlerUtil.ContainsHandler(m_invGuid))
                {
                    m_handlerUtil.RemoveHandler(m_invGuid);
                }
                if (m_handlerUtil.ContainsHandler(m_acadGuid))
                {
                    m_handlerUtil.RemoveHandler(m_acadGuid);
                }
            }
        }

        #endregion

        // Creates the Inventor delegate on first use and caches it for the life of this instance.
        // The shared utility is built from the context of whichever call comes first, and later
        // contexts are used only for the calls themselves, not to rebuild it.
        private IMoveExtensionHandler InventorHandler(RequestContext rContext)
        {
            if (m_invHandler == null)
            {
                if (m_handlerUtil == null)
                {
                    m_handlerUtil = new ExtenionHandlerUtil(rContext);
                }
                // The guid registers this delegate with the utility, and Dispose looks it up again
                // by this guid to remove it.
                m_invGuid = Guid.NewGuid();
                m_invHandler =
                    m_handlerUtil.CreateHandler<IMoveExtensionHandler>(FileOwner.Inventor, m_invGuid);
            }
            return m_invHandler;
        }

        // Same lazy pattern as InventorHandler. Both delegates share one utility, so whichever
        // accessor runs first creates it.
        private IMoveExtensionHandler AcadHandler(RequestContext rContext)
        {
            if (m_acadHandler == null)
            {
                if (m_handlerUtil == null)
                {
                    m_handlerUtil = new ExtenionHandlerUtil(rContext);
                }
                m_acadGuid = Guid.NewGuid();
                m_acadHandler =
                    m_handlerUtil.CreateHandler<IMoveExtensionHandler>(FileOwner.AutoCAD, m_acadGuid);
            }
            return m_acadHandler;
        }

        #region IMoveExtensionHandler Members

        /// <summary>
        /// This extension handler method is used to determine whether a file being moved
        /// should have its references updated.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="vp">A VersionedPath object containing the file version and full path
        /// of the file being processed.</param>
        public bool FileNeedsUpdateReferences(RequestContext rContext, Connectivity.Services.Document.FileVersion.Path vp)
        {
            // Only the Inventor class is checked; every other classification, including any class
            // other than the two handlers' owners, falls through to the AutoCAD handler.
            if (vp.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).FileNeedsUpdateReferences(rContext, vp);
            }
            return AcadHandler(rContext).FileNeedsUpdateReferences(rContext, vp);
        }

        /// <summary>
        /// This extension handler method is used to determine whether the parent of a file
        /// being moved should have its references updated.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="parentVp">A VersionedPath object containing the file version and full path
        /// of the parent of the file being moved.</param>
        public bool ParentNeedsUpdateReferences(RequestContext rContext, Connectivity.Services.Document.FileVersion.Path parentVp, VirtualFolder selectFolder)
        {
            // The parent's own class picks the handler; the class of the file being moved plays no
            // part.
            if (parentVp.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).ParentNeedsUpdateReferences(rContext, parentVp, selectFolder);
            }
            return AcadHandler(rContext).ParentNeedsUpdateReferences(rContext, parentVp, selectFolder);
        }

        /// <summary>
        /// This extension handler method is used to gather additional dependencies that are
        /// for some reason not returned by the Document Services method used to gather dependency info.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="rootOpNode">The file operation node being processed.</param>
        /// <param name="restriction">The status indicating whether the additional files are fit for manual review/modification.</param>
        /// <returns>The additional dependencies to the file being processed.</returns>
        public List<PluginOperationNode> GatherAdditionalDependencies(RequestContext rContext, PluginOperationNode rootOpNode, out string restriction)
        {
            // The owner of the root node decides which handler gathers the extra dependencies, and
            // that handler also sets the restriction text.
            if (rootOpNode.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).GatherAdditionalDependencies(rContext, rootOpNode, out restriction);
            }
            return AcadHandler(rContext).GatherAdditionalDependencies(rContext, rootOpNode, out restriction);
        }

        /// <summary>
        /// This extension handler method is used to determine whether it is valid for a file and
        /// all its required references to all be moved simultaneously. It is possible that this
        /// request could fail if there are broken references, or if multiple instances of a reference
        /// are being moved to different final destinations, or if a parent is configured to move while a
        /// locked child reference is not, etc.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="opNodes">The list of file operation nodes to process.</param>
        /// <param name="issues">The return list of issues that are preventing the file and its references from moving.</param>
        public void CheckMoveValidity(RequestContext rContext, List<PluginOperationNode> opNodes, List<string> issues)
        {
            List<PluginOperationNode> invOpNodes = null;
            List<PluginOperationNode> acadOpNodes = null;

            // Splitting keeps each handler's input limited to its own files. The Inventor group is
            // checked first, so its issues come before the AutoCAD ones in the shared list.
            SeperateOpNodesByFileType(opNodes, out invOpNodes, out acadOpNodes);
            // The split always returns non-null lists, so this only skips a group with no nodes.
            // That also avoids creating a handler that has nothing to check.
            if (!List.IsNullOrEmpty<PluginOperationNode>(invOpNodes))
            {
                InventorHandler(rContext).CheckMoveValidity(rContext, invOpNodes, issues);
            }
            if (!List.IsNullOrEmpty<PluginOperationNode>(acadOpNodes))
            {
                AcadHandler(rContext).CheckMoveValidity(rContext, acadOpNodes, issues);
            }
        }

        /// <summary>
        /// This extension handler method is used to perform any necessary operations to gather
        /// reference file information before a file version is updated with new references. This could
        /// involved opening the file and capturing a list of the reference file names, or creating
        /// an updated version of the file to write the new references to, etc.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="parentNode">The file operation node of the file currently being processed.</param>
        /// <param name="filesList">The list of moved files to find references for.</param>
        /// <param name="results">List of results for the plugin.</param>
        /// <returns>A flag indicating whether it is ok to update the references.</returns>
        public bool GatherReferences(RequestContext rContext, PluginOperationNode parentNode,
            List<PluginOperationNode> filesList, IProgressNotifier progressNotifier, out List<PluginStatus> results)
        {
            // The chosen handler's out argument replaces this list, so the returned results are
            // always the delegate's.
            results = new List<PluginStatus>();

            if (parentNode.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).GatherReferences(rContext, parentNode, filesList, progressNotifier, out results);
            }
            return AcadHandler(rContext).GatherReferences(rContext, parentNode, filesList, progressNotifier, out results);
        }

        /// <summary>
        /// This extension handler method is used to update file references to the new locations
        /// dictated by the move operation.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="parentNode">The file operation node of the file currently being processed.</param>
        /// <param name="filesList">The list of moved files to update the references for the parentNode to.</param>
        /// <param name="results">List of results for the plugin. Faulted results should be added to this list.
        /// This list will only be broadcast at the end of the successful execution.</param>
        /// <param name="projectNode">An optional project file which should be modified after reference updates
        /// to this document. (For example, an AutoCAD project file.)</param>
        /// <returns>A flag informing the Move operation to add the "Locked" property to this file, if needed.</returns>
        public bool UpdateReferences(RequestContext rContext, PluginOperationNode parentNode,
            List<PluginOperationNode> filesList, IProgressNotifier progressNotifier, out List<PluginStatus> results, out PluginOperationNode projectNode)
        {
            results = new List<PluginStatus>();
            projectNode = null;

            // Reference updates follow the parent's class; the files in filesList are passed whole
            // to that one handler and are not split by owner.
            if (parentNode.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).UpdateReferences(rContext, parentNode, filesList, progressNotifier, out results, out projectNode);
            }
            return AcadHandler(rContext).UpdateReferences(rContext, parentNode, filesList, progressNotifier, out results, out projectNode);
        }

        /// <summary>
        /// This extension handler method is used to determine whether the given file should undergo
        /// the plugin's precheck or move operations.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="fv">FileVersion of the file whose references will be updated.</param>
        /// <param name="fileName">The name of the file.</param>
        /// <returns>A flag to indicate whether to perform the precheck routine.</returns>
        public bool IsPrecheckRequired(RequestContext rContext, Connectivity.Services.Document.FileVersion fv, String fileName)
        {
            // Precheck and move-restriction queries route per file version, so each file is asked
            // of one handler only.
            if (fv.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).IsPrecheckRequired(rContext, fv, fileName);
            }
            return AcadHandler(rContext).IsPrecheckRequired(rContext, fv, fileName);
        }

        /// <summary>
        /// This extension handler method is used to determine whether the given file can be moved or copied
        /// due to any contained relationships.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="fv">FileVersion of the file whose references will be updated.</param>
        /// <param name="fileName">The name of the file.</param>
        /// <returns>A string containing any restrictions.</returns>
        public string GetMoveRestrictions(RequestContext rContext, Connectivity.Services.Document.FileVersion fv, String fileName)
        {
            if (fv.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).GetMoveRestrictions(rContext, fv, fileName);
            }
            return AcadHandler(rContext).GetMoveRestrictions(rContext, fv, fileName);
        }

        /// <summary>
        /// This extension handler method is used to determine whether the given previously gathered files
        /// and references can be moved or copied due to any contained relationships.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="fileList">Files being moved or copied.</param>
        /// <param name="targetFolder">The folder where the files are being moved or copied to.</param>
        /// <returns>A list of strings containing any restrictions.</returns>
        public List<RequestStringInformation> GetVaultMoveRestrictions(RequestContext rContext, 
            List<Connectivity.Services.Document.File> fileList, Connectivity.Services.Document.Folder targetFolder, bool shareFile)
        {
            // The merged result is never null. When no file yields a restriction, the caller gets
            // an empty list.
            List<RequestStringInformation> restrictions = new List<RequestStringInformation>();
            List<Connectivity.Services.Document.File> invFileList = null;
            List<Connectivity.Services.Document.File> acadFileList = null;

            // A null fileList throws from the foreach in the split helper before any handler is
            // created.
            SeperateFilesByType(fileList, out invFileList, out acadFileList);

            if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<Connectivity.Services.Document.File>(invFileList))
            {
                List<RequestStringInformation> invResturictions = InventorHandler(rContext).GetVaultMoveRestrictions(rContext, invFileList, targetFolder, shareFile);
                // A handler may return null or an empty list, and either is dropped. Inventor
                // restrictions always come before AutoCAD restrictions in the merged list.
                if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<RequestStringInformation>(invResturictions))
                {
                    restrictions.AddRange(invResturictions);
                }
            }
            if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<Connectivity.Services.Document.File>(acadFileList))
            {
                List<RequestStringInformation> acadRestrictions = AcadHandler(rContext).GetVaultMoveRestrictions(rContext, acadFileList, targetFolder, shareFile);
                if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<RequestStringInformation>(acadRestrictions))
                {
                    restrictions.AddRange(acadRestrictions);
                }
            }

            return restrictions;
        }

        /// <summary>
        /// This extension handler method is used to determine whether the given previously gathered files
        /// can be moved to the Target Folder.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="targetFolder">The folder where the files are being moved or copied to.</param>
        /// <param name="fileList">The list of files to be processed.</param>
        /// <returns>A list of strings containing any issues.</returns>
        public List<string> IsTargetLocationValid(RequestContext rContext, Connectivity.Services.Document.Folder targetFolder, 
            List<Connectivity.Services.Document.File> fileList)
        {
            // Same merge rule as GetVaultMoveRestrictions. Inventor issues come first, and a null
            // result from a handler is ignored.
            List<string> issues = new List<string>();
            List<Connectivity.Services.Document.File> invFileList = null;
            List<Connectivity.Services.Document.File> acadFileList = null;

            SeperateFilesByType(fileList, out invFileList, out acadFileList);

            if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<Connectivity.Services.Document.File>(invFileList))
            {
                List<string> invIssues = InventorHandler(rContext).IsTargetLocationValid(rContext, targetFolder, invFileList);
                if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<string>(invIssues))
                {
                    issues.AddRange(invIssues);
                }
            }
            if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<Connectivity.Services.Document.File>(acadFileList))
            {
                List<string> acadIssues = AcadHandler(rContext).IsTargetLocationValid(rContext, targetFolder, acadFileList);
                if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<string>(acadIssues))
                {
                    issues.AddRange(acadIssues);
                }
            }

            return issues;
        }


        /// <summary>
        /// This extension handler method is used to optimize the reference update process by 
        /// identifying files already checked out by the user that can be moved.
        /// This allows the plugin to update them first, which negates the need to branch each of them
        /// as they are updated.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="opNodes">The list of file operation nodes to process.</param>
        /// <param name="excludeList">The list of lower nodes that have already been updated.</param>
        public void OptimizeFilesToBeUpdated(RequestContext rContext, List<PluginOperationNode> opNodes, out List<PluginOperationNode> excludeList)
        {
            // Assigned before anything else so that excludeList is a non-null, possibly empty list
            // on every path, even when both groups are empty.
            excludeList = new List<PluginOperationNode>();

            List<PluginOperationNode> invOpNodes = null;
            List<PluginOperationNode> acadOpNodes = null;

            // Each handler sees only its own nodes, so it can exclude only nodes of its own class.
            // The combined list keeps Inventor exclusions ahead of AutoCAD ones.
            SeperateOpNodesByFileType(opNodes, out invOpNodes, out acadOpNodes);

            if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<PluginOperationNode>(invOpNodes))
            {
                List<PluginOperationNode> invOpNodeList;
                InventorHandler(rContext).OptimizeFilesToBeUpdated(rContext, invOpNodes, out invOpNodeList);
                if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<PluginOperationNode>(invOpNodeList))
                {
                    excludeList.AddRange(invOpNodeList);
                }
            }
            if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<PluginOperationNode>(acadOpNodes))
            {
                List<PluginOperationNode> acadOpNodeList;
                AcadHandler(rContext).OptimizeFilesToBeUpdated(rContext, acadOpNodes, out acadOpNodeList);
                if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<PluginOperationNode>(acadOpNodeList))
                {
                    excludeList.AddRange(acadOpNodeList);
                }
            }
        }

        /// <summary>
        /// This extension handler method is used to perform any postmove operations required for the new file
        /// after the move command.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="fv">FileVersion of the file which was moved.</param>
        /// <param name="destFolder">The destination folder of the moved file.</param>
        /// <returns>A flag to determine if the move operation succeeded.</returns>
        public bool PostVaultMove(RequestContext rContext, Connectivity.Services.Document.FileVersion fv, Connectivity.Services.Document.Folder sourceFolder, Connectivity.Services.Document.Folder destFolder)
        {
            // The post-move result is whatever the chosen handler returns; the other handler is
            // not created.
            if (fv.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).PostVaultMove(rContext, fv, sourceFolder, destFolder);
            }
            return AcadHandler(rContext).PostVaultMove(rContext, fv, sourceFolder, destFolder);
        }

        // Returns true without creating or consulting either delegate handler, so the answer is
        // the same for every request and every file mix.
        public bool CanUpdateReferences(RequestContext rContext)
        {
            return true;
        }

        // Unlike the overload without a node, this one defers to the handler picked by the node's
        // file class.
        public bool CanUpdateReferences(RequestContext rContext, PluginOperationNode opNode)
        {
            if(opNode.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).CanUpdateReferences(rContext, opNode);
            }
            return AcadHandler(rContext).CanUpdateReferences(rContext, opNode);
        }

        // Same split-and-merge pattern. For files [A Inventor, B other, C Inventor], the Inventor
        // handler gets [A, C] and the AutoCAD handler gets [B]. Their node lists are then joined
        // in that order.
        public List<PluginOperationNode> GetRestrictionsListRequiredFiles(RequestContext rContext, List<Connectivity.Services.Document.File> filesList)
        {
            List<PluginOperationNode> restrictionsList = new List<PluginOperationNode>();
            List<Connectivity.Services.Document.File> invFileList = null;
            List<Connectivity.Services.Document.File> acadFileList = null;

            SeperateFilesByType(filesList, out invFileList, out acadFileList);

            if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<Connectivity.Services.Document.File>(invFileList))
            {
                List<PluginOperationNode> invList = InventorHandler(rContext).GetRestrictionsListRequiredFiles(rContext, invFileList);
                if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<PluginOperationNode>(invList))
                {
                    restrictionsList.AddRange(invList);
                }
            }

            if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<Connectivity.Services.Document.File>(acadFileList))
            {
                List<PluginOperationNode> acadList = AcadHandler(rContext).GetRestrictionsListRequiredFiles(rContext, acadFileList);
                if (!Connectivity.Request.Common.Util.List.IsNullOrEmpty<PluginOperationNode>(acadList))
                {
                    restrictionsList.AddRange(acadList);
                }
            }

            return restrictionsList;
        }

        // The answer depends on the handler for the file's own class; no file list is involved.
        public bool ReferencesAreRelativeToParent(RequestContext rContext, Connectivity.Services.Document.FileVersion fv)
        {
            if (fv.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).ReferencesAreRelativeToParent(rContext, fv);
            }
            return AcadHandler(rContext).ReferencesAreRelativeToParent(rContext, fv);
        }

        public bool DoesChildReferenceNeedToBeUpdated(RequestContext rContext, PluginOperationNode ParentOpNode, PluginOperationNode ChildOpNode)
        {
            // Routing follows the parent's file class only, so an Inventor parent sends the pair
            // to the Inventor handler even when the child is classified otherwise.
            if (ParentOpNode.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).DoesChildReferenceNeedToBeUpdated(rContext, ParentOpNode, ChildOpNode);
            }

            return AcadHandler(rContext).DoesChildReferenceNeedToBeUpdated(rContext, ParentOpNode, ChildOpNode);
        }

        #endregion

        // Files keep their input order within each group. Every file lands in exactly one list,
        // and any class that is not Inventor goes to the AutoCAD list. Both out lists are new and
        // never null, though either may be empty.
        private void SeperateFilesByType(List<Connectivity.Services.Document.File> fileList, out List<Connectivity.Services.Document.File> invFileList, out List<Connectivity.Services.Document.File> acadFileList)
        {
            invFileList = new List<Connectivity.Services.Document.File>();
            acadFileList = new List<Connectivity.Services.Document.File>();

            // The loop reads FileVersion on each file, so a null entry, or an entry whose
            // FileVersion is null, throws here.
            foreach (Connectivity.Services.Document.File currentFile in fileList)
            {
                if (currentFile.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
                {
                    invFileList.Add(currentFile);
                }
                else
                {
                    acadFileList.Add(currentFile);
                }
            }
        }

        // Mirrors SeperateFilesByType for operation nodes. It keeps the same order and the same
        // Inventor-or-else rule, and both out lists are always non-null.
        private void SeperateOpNodesByFileType(List<PluginOperationNode> opNodes, out List<PluginOperationNode> invOpNodes, out List<PluginOperationNode> acadOpNodes)
        {
            invOpNodes = new List<PluginOperationNode>();
            acadOpNodes = new List<PluginOperationNode>();

            // A null opNodes list throws here, so CheckMoveValidity and OptimizeFilesToBeUpdated
            // both need a non-null list.
            foreach (PluginOperationNode opNode in opNodes)
            {
                if (opNode.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
                {
                    invOpNodes.Add(opNode);
                }
                else
                {
                    acadOpNodes.Add(opNode);
                }
            }
        }

    }

    /// <summary>
    /// Plugin used to perform Command Validation operations on AutoCAD Document types.
    /// </summary>
    [ExtensionHandler(new string[] { "dwg" })]
    public class CommandValidatorExtensionHandler : ICommandValidatorExtensionHandler, IDisposable
    {
        // Same per-owner delegate scheme as the move handler, applied to add and check-in
        // validation.
        ICommandValidatorExtensionHandler m_invHandler;
        ICommandValidatorExtensionHandler m_acadHandler;

        Guid m_invGuid;
        Guid m_acadGuid;

        ExtenionHandlerUtil m_handlerUtil;

        /// <summary>
        /// Initializes a new instance of the CommandValidatorExtensionHandler class.
        /// </summary>
        public CommandValidatorExtensionHandler()
        {

        }

        #region IDisposable Members

        // Same guarded removal as the move handler. Only delegates this instance registered, and
        // that the utility still holds, are removed.
        public void Dispose()
        {
            if (m_handlerUtil != null)
            {
                if (m_handlerUtil.ContainsHandler(m_invGuid))
                {
                    m_handlerUtil.RemoveHandler(m_invGuid);
                }
                if (m_handlerUtil.ContainsHandler(m_acadGuid))
                {
                    m_handlerUtil.RemoveHandler(m_acadGuid);
                }
            }
        }

        #endregion

        // Created lazily and cached. A validation run over only AutoCAD-class files never builds
        // the Inventor delegate.
        private ICommandValidatorExtensionHandler InventorHandler(RequestContext rContext)
        {
            if (m_invHandler == null)
            {
                if (m_handlerUtil == null)
                {
                    m_handlerUtil = new ExtenionHandlerUtil(rContext);
                }
                m_invGuid = Guid.NewGuid();
                m_invHandler =
                    m_handlerUtil.CreateHandler<ICommandValidatorExtensionHandler>(FileOwner.Inventor, m_invGuid);
            }
            return m_invHandler;
        }

        // Shares m_handlerUtil with InventorHandler, which is built from the first request context
        // seen.
        private ICommandValidatorExtensionHandler AcadHandler(RequestContext rContext)
        {
            if (m_acadHandler == null)
            {
                if (m_handlerUtil == null)
                {
                    m_handlerUtil = new ExtenionHandlerUtil(rContext);
                }
                m_acadGuid = Guid.NewGuid();
                m_acadHandler =
                    m_handlerUtil.CreateHandler<ICommandValidatorExtensionHandler>(FileOwner.AutoCAD, m_acadGuid);
            }
            return m_acadHandler;
        }

        #region ICommandValidatorExtensionHandler Members

        /// <summary>
        /// This extension handler method validates the specified file.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="fileClass">Classification of the file type.</param>
        /// <param name="localFilePath">The path to the local file on the client diskspace.</param>
        /// <param name="virtualRoot">The vault destination path.</param>
        /// <param name="longResultMessage">The detailed reason for the validation failure.</param>
        /// <param name="shortResultMessage">The summarized reason for validation failure.</param>
        /// <returns>A flag indicating whether the file is valid.</returns>
        public bool ValidateAddFile(RequestContext rContext, Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification fileClass,
            string localFilePath, string virtualRoot, out string longResultMessage, out string shortResultMessage)
        {
            // The handler's out arguments overwrite these, so the messages returned are always the
            // delegate's.
            longResultMessage = string.Empty;
            shortResultMessage = string.Empty;

            // Dispatch uses the fileClass argument rather than anything read from the file at
            // localFilePath, and the same value is passed on to the chosen handler.
            if (fileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).ValidateAddFile(rContext, fileClass, localFilePath, virtualRoot, out longResultMessage, out shortResultMessage);
            }
            return AcadHandler(rContext).ValidateAddFile(rContext, fileClass, localFilePath, virtualRoot, out longResultMessage, out shortResultMessage);
        }

        /// <summary>
        /// This extension handler method validates the specified file.
        /// </summary>
        /// <param name="rContext">The context for the current request.</param>
        /// <param name="file">The Vault file.</param>
        /// <param name="localFilePath">The path to the local file on the client diskspace.</param>
        /// <param name="longResultMessage">The detailed reason for the validation failure.</param>
        /// <param name="shortResultMessage">The summarized reason for validation failure.</param>
        /// <returns>A flag indicating whether the file is valid.</returns>
        public bool ValidateCheckinFile(RequestContext rContext, Connectivity.Services.Document.File file,
            string localFilePath, out string longResultMessage, out string shortResultMessage)
        {
            longResultMessage = string.Empty;
            shortResultMessage = string.Empty;

            // Unlike add validation, check-in routing reads the class from the vault file's
            // version, so the caller passes no class here.
            if (file.FileVersion.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument)
            {
                return InventorHandler(rContext).ValidateCheckinFile(rContext, file, localFilePath, out longResultMessage, out shortResultMessage);
            }
            return AcadHandler(rContext).ValidateCheckinFile(rContext, file, localFilePath, out longResultMessage, out shortResultMessage);
        }

        #endregion
    }
}
