/*
 * Forwards the two open-workflow calls for "dwg" files to inner IOpenExtensionHandler instances:
 * an Inventor-owned one for DesignDocument files and an AutoCAD-owned one for any other class.
 * Each inner handler is created on first need through one shared ExtenionHandlerUtil and
 * registered under its own Guid, which Dispose removes. No selection is stored here; each call
 * picks its handler from the FileVersion it is given.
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
    /// Registered for the "dwg" extension.
    /// </summary>
    [ExtensionHandler("dwg")]
    public class OpenExtensionHandler : IOpenExtensionHandler, IDisposable
    {
        IOpenExtensionHandler m_invHandler = null;
        IOpenExtensionHandler m_acadHandler = null;
        Guid m_invGuid;
        Guid m_acadGuid;
        ExtenionHandlerUtil m_handlerUtil = null;

        public OpenExtensionHandler()
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Removes only the registrations that exist. If no call ever created a handler,
        /// m_handlerUtil is null and this does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_handlerUtil != null)
            {
                if (m_handlerUtil.ContainsHandler(m_invGuid))
                    m_handlerUtil.RemoveHandler(m_invGuid);

                if (m_handlerUtil.ContainsHandler(m_acadGuid))
                    m_handlerUtil.RemoveHandler(m_acadGuid);
            }
        }

        #endregion

        /// <summary>
        /// Lazily creates the Inventor-owned handler. A second call returns the same instance
        /// without making a new Guid.
        /// </summary>
        IOpenExtensionHandler InventorHandler(RequestContext rContext)
        {
            if (null == m_invHandler)
            {
                if (m_handlerUtil == null)
                {
                    m_handlerUtil = new ExtenionHandlerUtil(rContext);
                }

                m_invGuid = Guid.NewGuid();
                m_invHandler = m_handlerUtil.CreateHandler<IOpenExtensionHandler>(FileOwner.Inventor, m_invGuid);
            }
            return m_invHandler;
        }

        /// <summary>
        /// AutoCAD counterpart of InventorHandler; it reuses m_handlerUtil if InventorHandler
        /// created it first.
        /// </summary>
        IOpenExtensionHandler AcadHandler(RequestContext rContext)
        {
            if (null == m_acadHandler)
            {
                if (m_handlerUtil == null)
                {
                    m_handlerUtil = new ExtenionHandlerUtil(rContext);
                }

                m_acadGuid = Guid.NewGuid();
                m_acadHandler = m_handlerUtil.CreateHandler<IOpenExtensionHandler>(FileOwner.AutoCAD, m_acadGuid);
            }
            return m_acadHandler;
        }

        #region IOpenExtensionHandler Members

        /// <summary>
        /// Routes on fv, so a DesignDocument version reaches the Inventor handler and any other
        /// class reaches the AutoCAD one.
        /// </summary>
        public List<PluginOperationNode> GetProjectFiles(RequestContext rContext, FileVersion fv, Folder selectedFileFolder)
        {
            if (fv.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).GetProjectFiles(rContext, fv, selectedFileFolder);
            else
                return AcadHandler(rContext).GetProjectFiles(rContext, fv, selectedFileFolder);
        }

        /// <summary>
        /// Routes on opNode.FileVersion; projNode is passed on and plays no part in the choice.
        /// </summary>
        public OpenResultData Open(RequestContext rContext, EditAbility editAbility, PluginOperationNode opNode, PluginOperationNode projNode)
        {
            if (opNode.FileVersion.FileClass == DocumentServiceProxy.FileClassification.DesignDocument)
                return InventorHandler(rContext).Open(rContext, editAbility, opNode, projNode);
            else
                return AcadHandler(rContext).Open(rContext, editAbility, opNode, projNode);
        }

        #endregion
    }
}
