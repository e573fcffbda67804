/*
 * Forwards every copy-workflow call made for "dwg" files to one of two inner ICopyExtensionHandler
 * instances, chosen by file class: DesignDocument goes to an Inventor-owned handler, and any other
 * class goes to an AutoCAD-owned one. Both inner handlers are created lazily through one shared
 * ExtenionHandlerUtil and registered under fresh Guids, which Dispose later removes.
 * OperationIsSupportedForSelection stores the selected FileVersion, and nearly every other method
 * branches on that stored value, so it has to run first. GetAvailableOperations and
 * IsFileAffectedByChildDeps branch on the node's own FileVersion instead, so they can reach a
 * different handler than the rest of the calls.
 */
using System;
using System.Collections.Generic;

using Connectivity.Request.Runtime;
using Connectivity.Request.Document.Services;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Document.Currency.MappingCollections;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Services.Document;
using Connectivity.Request.Document.Internal.ExtensionHandlers;
using Connectivity.Request.Document.Internal;
using Connectivity.Request.Document.Currency.ReferenceTree;
using Connectivity.Proxies.Document;

namespace Connectivity.Request.ExtensionHandler.Dwg.Internal
{
    /// <summary>
    /// Registered for the "dwg" extension. The class holds no copy logic itself; it only picks
    /// which inner handler answers each call.
    /// </summary>
    [ExtensionHandler("dwg")]
    public class CopyExtensionHandler : ICopyExtensionHandler, IDisposable
    {
        /// <summary>
        /// Inner handler for DesignDocument files. It is null until InventorHandler first runs and
        /// is then reused for the life of this object.
        /// </summary>
        ICopyExtensionHandler m_invHandler = null;
        /// <summary>
        /// Inner handler for every other file class. It is null until AcadHandler first runs.
        /// </summary>
        ICopyExtensionHandler m_acadHandler = null;
        /// <summary>
        /// Registration ids of the inner handlers inside m_handlerUtil. Each stays Guid.Empty until
        /// the matching handler is created, and Dispose checks ContainsHandler before removing
        /// either one.
        /// </summary>
        Guid m_invGuid;
        Guid m_acadGuid;
        /// <summary>
        /// The FileVersion passed to OperationIsSupportedForSelection. Every method that reads
        /// m_selectedFileVersion.FileClass dereferences it, so calling one of them before
        /// OperationIsSupportedForSelection throws NullReferenceException.
        /// </summary>
        FileVersion m_selectedFileVersion = null;
        /// <summary>
        /// Shared by both inner handlers. It is built from the RequestContext of whichever getter
        /// runs first, and later contexts are only passed on to the inner handler methods.
        /// </summary>
        ExtenionHandlerUtil m_handlerUtil = null;

        /// <summary>
        /// Nothing is created here because ExtenionHandlerUtil needs a RequestContext, which only
        /// arrives with the interface calls.
        /// </summary>
        public CopyExtensionHandler()
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Unregisters whichever inner handlers were created. If neither getter ever ran,
        /// m_handlerUtil is still null and nothing happens.
        /// </summary>
        public void Dispose()
        {
            if (m_handlerUtil != null)
            {
                // Skips removing an id that was never registered, such as Guid.Empty when only the
                // AutoCAD handler was created.
                if (m_handlerUtil.ContainsHandler(m_invGuid))
                    m_handlerUtil.RemoveHandler(m_invGuid);

                if (m_handlerUtil.ContainsHandler(m_acadGuid))
                    m_handlerUtil.RemoveHandler(m_acadGuid);
            }
        }

        #endregion

        /// <summary>
        /// Returns the Inventor-owned inner handler and creates it on first use. Example: the first
        /// DesignDocument call builds m_handlerUtil and the handler, and the next call skips both
        /// branches and returns the same instance.
        /// </summary>
        ICopyExtensionHandler InventorHandler(RequestContext rContext)
        {
            if (null == m_invHandler)
            {
                // The util may already exist if AcadHandler ran first; in that case both handlers
                // share one util.
                if (m_handlerUtil == null)
                {
                    m_handlerUtil = new ExtenionHandlerUtil(rContext);
                }

                // The Guid is assigned before CreateHandler so Dispose can later find and remove
                // this registration.
                m_invGuid = Guid.NewGuid();
                m_invHandler = m_handlerUtil.CreateHandler<ICopyExtensionHandler>(FileOwner.Inventor, m_invGuid);
            }
            return m_invHandler;
        }

        /// <summary>
        /// AutoCAD counterpart of InventorHandler, with the same lazy creation and its own Guid.
        /// </summary>
        ICopyExtensionHandler AcadHandler(RequestContext rContext)
        {
            if (null == m_acadHandler)
            {
                if (m_handlerUtil == null)
                {
                    m_handlerUtil = new ExtenionHandlerUtil(rContext);
                }

                m_acadGuid = Guid.NewGuid();
                m_acadHandler = m_handlerUtil.CreateHandler<ICopyExtensionHandler>(FileOwner.AutoCAD, m_acadGuid);
            }
            return m_acadHandler;
        }

        #region ICopyExtensionHandler Members

        /// <summary>
        /// Entry point of the copy workflow. It records fv as the selection that routes most later
        /// calls, then asks the matching inner handler.
        /// </summary>
        public bool OperationIsSupportedForSelection(RequestContext rContext, FileVersion fv)
        {
            // Stored before the check, so later calls go to the same handler as this one even when
            // the answer is false.
            m_selectedFileVersion = fv;
            // Only DesignDocument selects the Inventor handler; every other FileClass value falls
            // through to the AutoCAD handler.
            if (fv.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).OperationIsSupportedForSelection(rContext, fv);
            else
                return AcadHandler(rContext).OperationIsSupportedForSelection(rContext, fv);
        }


        /// <summary>
        /// Like the methods below, passes the copy list to the handler picked by the stored
        /// selection and returns that handler's list.
        /// </summary>
        public List<PluginOperationNode> RemoveDocumentation(RequestContext rContext, List<PluginOperationNode> copyList)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).RemoveDocumentation(rContext, copyList);
            else
                return AcadHandler(rContext).RemoveDocumentation(rContext, copyList);
        }

        public List<PluginOperationNode> IncludeDocumentation(RequestContext rContext, List<PluginOperationNode> copyList)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).IncludeDocumentation(rContext, copyList);
            else
                return AcadHandler(rContext).IncludeDocumentation(rContext, copyList);
        }

        public List<PluginOperationNode> IncludeAttachments(RequestContext rContext, List<PluginOperationNode> copyList)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).IncludeAttachments(rContext, copyList);
            else
                return AcadHandler(rContext).IncludeAttachments(rContext, copyList);
        }

        public List<PluginOperationNode> ExcludeAttachments(RequestContext rContext, List<PluginOperationNode> copyList)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).ExcludeAttachments(rContext, copyList);
            else
                return AcadHandler(rContext).ExcludeAttachments(rContext, copyList);
        }

        /// <summary>
        /// The handler is picked by the stored selection, not by the fileVersion argument.
        /// Dependents of a file of another class are therefore still resolved by the selection's
        /// handler.
        /// </summary>
        public List<PluginOperationNode> GetDependents(RequestContext rContext, FileVersion fileVersion, bool includeRelatedDocs, bool getLatest)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetDependents(rContext, fileVersion, includeRelatedDocs, getLatest);
            else
                return AcadHandler(rContext).GetDependents(rContext, fileVersion, includeRelatedDocs, getLatest);
        }

        /// <summary>
        /// Both branches pass copyResults on as an out argument, so the caller receives the list
        /// the inner DoCopy assigns.
        /// </summary>
        public bool DoCopy(RequestContext rContext, IProgressNotifier iProgressNotifier, List<PluginOperationNode> depNodes, out List<PluginStatus> copyResults)
        {
            copyResults = new List<PluginStatus>();

            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).DoCopy(rContext, iProgressNotifier, depNodes, out copyResults);
            else
                return AcadHandler(rContext).DoCopy(rContext, iProgressNotifier, depNodes, out copyResults);
        }

        /// <summary>
        /// Follows the same pattern as DoCopy for both out values: the inner PostCopy assigns
        /// copyResults and mapProjectNodeUsed.
        /// </summary>
        public bool PostCopy(RequestContext rContext, IProgressNotifier iProgressNotifier, out List<PluginStatus> copyResults, out Dictionary<PluginOperationNode, string> mapProjectNodeUsed)
        {
            copyResults = new List<PluginStatus>();
            mapProjectNodeUsed = new Dictionary<PluginOperationNode, string>();

            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).PostCopy(rContext, iProgressNotifier, out copyResults, out mapProjectNodeUsed);
            else
                return AcadHandler(rContext).PostCopy(rContext, iProgressNotifier, out copyResults, out mapProjectNodeUsed);
        }

        /// <summary>
        /// Returns whatever string the chosen inner handler gives; this class adds no restriction
        /// of its own.
        /// </summary>
        public string GetOperationStateRestriction(RequestContext rContext, PluginOperationNode.FileOperationType newOpType, PluginOperationNode opNode)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetOperationStateRestriction(rContext, newOpType, opNode);
            else
                return AcadHandler(rContext).GetOperationStateRestriction(rContext, newOpType, opNode);
        }

        /// <summary>
        /// Returns nothing; the inner handler does the recalculation on the list and cone node it
        /// is given.
        /// </summary>
        public void RecalculateAvailableOperations(RequestContext rContext, List<PluginOperationNode> copyFilesList, PluginOperationNode coneNode)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                InventorHandler(rContext).RecalculateAvailableOperations(rContext, copyFilesList, coneNode);
            else
                AcadHandler(rContext).RecalculateAvailableOperations(rContext, copyFilesList, coneNode);
        }

        public string GetCopyRestrictions(RequestContext rContext, string fullFileName, PluginOperationNode rootOpNode)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetCopyRestrictions(rContext, fullFileName, rootOpNode);
            else
                return AcadHandler(rContext).GetCopyRestrictions(rContext, fullFileName, rootOpNode);

        }

        /// <summary>
        /// Routes on opNode.FileVersion rather than the stored selection, so this call never reads
        /// m_selectedFileVersion and may create the other inner handler. Example: with a
        /// DesignDocument selection, a node whose file has another class is answered by the AutoCAD
        /// handler.
        /// </summary>
        public PluginOperationNode.FileOperationType[] GetAvailableOperations(RequestContext rContext, PluginOperationNode opNode)
        {
            if (opNode.FileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetAvailableOperations(rContext, opNode);
            else
                return AcadHandler(rContext).GetAvailableOperations(rContext, opNode);
        }

        public void MatchName(RequestContext rContext, PluginOperationNode opNode)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                InventorHandler(rContext).MatchName(rContext, opNode);
            else
                AcadHandler(rContext).MatchName(rContext, opNode);

        }

        /// <summary>
        /// Also routes on the node's own FileVersion, like GetAvailableOperations.
        /// </summary>
        public bool IsFileAffectedByChildDeps(RequestContext rContext, PluginOperationNode opNode)
        {
            if (opNode.FileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).IsFileAffectedByChildDeps(rContext, opNode);
            else
                return AcadHandler(rContext).IsFileAffectedByChildDeps(rContext, opNode);
        }

        public PluginStateChangeAction GetStateChangeAction(RequestContext rContext, PluginOperationNode.FileOperationType newOp, PluginOperationNode opNode)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetStateChangeAction(rContext, newOp, opNode);
            else
                return AcadHandler(rContext).GetStateChangeAction(rContext, newOp, opNode);
        }

        public bool IsDocumentationAvailable(RequestContext rContext)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).IsDocumentationAvailable(rContext);
            else
                return AcadHandler(rContext).IsDocumentationAvailable(rContext);
        }

        /// <summary>
        /// fv is only passed on; the handler is still chosen by the stored selection.
        /// </summary>
        public bool IsSupportingDocumentation(RequestContext rContext, FileVersion fv)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).IsSupportingDocumentation(rContext, fv);
            else
                return AcadHandler(rContext).IsSupportingDocumentation(rContext, fv);

        }

        public bool IsProjectFile(RequestContext rContext, string fileName)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).IsProjectFile(rContext, fileName);
            else
                return AcadHandler(rContext).IsProjectFile(rContext, fileName);
        }


        public VirtualFolder GetRootFolderName(RequestContext rContext)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetRootFolderName(rContext);
            else
                return AcadHandler(rContext).GetRootFolderName(rContext);
        }


        public bool GetCopyToNewFolder(RequestContext rContext)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetCopyToNewFolder(rContext);
            else
                return AcadHandler(rContext).GetCopyToNewFolder(rContext);
        }

        public VirtualFolder GetBaseFolderName(RequestContext rContext)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetBaseFolderName(rContext);
            else
                return AcadHandler(rContext).GetBaseFolderName(rContext);
        }

        /// <summary>
        /// warningsList is not set here. Both branches hand the out parameter straight to the inner
        /// handler, which assigns it.
        /// </summary>
        public string GetDataLossWarnings(RequestContext rContext, List<PluginOperationNode> parentsList, out List<PluginStatus> warningsList)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetDataLossWarnings(rContext, parentsList, out warningsList);
            else
                return AcadHandler(rContext).GetDataLossWarnings(rContext, parentsList, out warningsList);
        }

        /// <summary>
        /// Only the handler for the stored selection's class receives this value.
        /// </summary>
        public void SetUpdatePartNumber(RequestContext rContext, bool updatePartNumer)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                InventorHandler(rContext).SetUpdatePartNumber(rContext, updatePartNumer);
            else
                AcadHandler(rContext).SetUpdatePartNumber(rContext, updatePartNumer);
        }

        public bool GetUpdatePartNumber(RequestContext rContext)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetUpdatePartNumber(rContext);
            else
                return AcadHandler(rContext).GetUpdatePartNumber(rContext);
        }

        public bool GetSupportsPartNumber(RequestContext rContext)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetSupportsPartNumber(rContext);
            else
                return AcadHandler(rContext).GetSupportsPartNumber(rContext);
        }

        public bool GetHasCloakedFiles(RequestContext rContext)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetHasCloakedFiles(rContext);
            else
                return AcadHandler(rContext).GetHasCloakedFiles(rContext);
        }

        public bool GetConifyChildren(RequestContext rContext)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetConifyChildren(rContext);
            else
                return AcadHandler(rContext).GetConifyChildren(rContext);
        }

        /// <summary>
        /// originalFile and newFile are only passed on; routing still follows the stored selection.
        /// </summary>
        public string ValidateReplaceFile(RequestContext rContext, File originalFile, File newFile)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).ValidateReplaceFile(rContext, originalFile, newFile);
            else
                return AcadHandler(rContext).ValidateReplaceFile(rContext, originalFile, newFile);
        }


        public bool IsOutOfConeLibrary(RequestContext rContext, PluginOperationNode opNode)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).IsOutOfConeLibrary(rContext, opNode);
            else
                return AcadHandler(rContext).IsOutOfConeLibrary(rContext, opNode);
        }

        /// <summary>
        /// checkAdditional is passed through untouched, and routing follows the stored selection as
        /// in the other members.
        /// </summary>
        public bool IsOperationSupported(RequestContext rContext, PluginOperationNode opNode, PluginOperationNode.FileOperationType opType, bool checkAdditional)
        {
            if (m_selectedFileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).IsOperationSupported(rContext, opNode, opType, checkAdditional);
            else
                return AcadHandler(rContext).IsOperationSupported(rContext, opNode, opType, checkAdditional);
        }

        #endregion
    }
}
