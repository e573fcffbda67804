/*
 * Wraps an IUpdateViewExtensionHandler for "dwg" files, choosing an Inventor-owned inner handler
 * for DesignDocument versions and an AutoCAD-owned one otherwise. GetChildDependents creates that
 * inner handler and must run first. FillChildDependentsLocalPaths and CreateDwfFile then reach it
 * through RealHandler, which throws InvalidOperationException if none exists yet.
 */
namespace Connectivity.Request.ExtensionHandler.Dwg.Internal
{
    [Connectivity.Request.Document.Services.ExtensionHandlerAttribute(new string[] {"dwg"})]
    public class UpdateViewExtensionHandler : Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler, System.IDisposable
    {
             // The last inner handler built by CreateRealHandler. It is null until
             // GetChildDependents runs.
             Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler m_realHandler;
             System.Guid m_handlerID;
             Connectivity.Request.Document.Internal.ExtensionHandlers.ExtenionHandlerUtil m_handlerUtil;

        // Removes only the registration under m_handlerID, which belongs to the most recently
        // created inner handler.
        public void Dispose() { if ((m_handlerUtil != null) && m_handlerUtil.ContainsHandler(m_handlerID)) { m_handlerUtil.RemoveHandler(m_handlerID); } }

             // Builds a new inner handler with a new Guid on every call, overwriting m_realHandler
             // and m_handlerID. Only m_handlerUtil is created once and reused.
             Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler CreateRealHandler(Connectivity.Request.Runtime.RequestContext rContext, Connectivity.Services.Document.FileVersion fv)
        {
            if (m_handlerUtil == null)
            {
                m_handlerUtil = new Connectivity.Request.Document.Internal.ExtensionHandlers.ExtenionHandlerUtil(rContext);
            }
            m_handlerID = System.Guid.NewGuid();
            // Example: a DesignDocument version gets FileOwner.Inventor, and any other FileClass
            // gets FileOwner.AutoCAD.
            if ((fv.FileClass == Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.DesignDocument))
            {
                m_realHandler = m_handlerUtil.CreateHandler<Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler>(Connectivity.Request.Document.Currency.ExtensionHandler.FileOwner.Inventor, m_handlerID);
            }
            else
            {
                m_realHandler = m_handlerUtil.CreateHandler<Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler>(Connectivity.Request.Document.Currency.ExtensionHandler.FileOwner.AutoCAD, m_handlerID);
            }
            return m_realHandler;
        }

             // Read-only access for the calls that follow GetChildDependents; it never creates a
             // handler itself.
             Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler RealHandler
        {
            get
            {
                if (m_realHandler == null)
                {
                    throw new System.InvalidOperationException("You cannot use this method directly without calling the method that creates an instance of the handler.");
                }
                return m_realHandler;
            }
        }

        // Answers true for any version without consulting or creating an inner handler, so it can
        // be called first.
        System.Boolean Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler.CanUpdateView(Connectivity.Services.Document.FileVersion fv)
        {
            return true;
        }

        // The only member that creates the inner handler, chosen by fv, before asking it for child
        // dependents.
        System.Collections.Generic.List<Connectivity.Request.Document.Currency.FileOperationRecord> Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler.GetChildDependents(Connectivity.Request.Runtime.RequestContext rContext, Connectivity.Services.Document.FileVersion fv, System.Boolean supportsRevision, System.Boolean includeHidden)
        {
            return this.CreateRealHandler(rContext, fv).GetChildDependents(rContext, fv, supportsRevision, includeHidden);
        }

        // Uses the handler from the last GetChildDependents call and throws through RealHandler if
        // there was none.
        void Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler.FillChildDependentsLocalPaths(Connectivity.Request.Runtime.RequestContext rContext, System.String localRoot)
        {
            this.RealHandler.FillChildDependentsLocalPaths(rContext, localRoot);
        }

        // Has the same precondition as FillChildDependentsLocalPaths.
        Connectivity.Request.Document.Currency.ExtensionHandler.CreateDwfFileResult Connectivity.Request.Document.Currency.ExtensionHandler.IUpdateViewExtensionHandler.CreateDwfFile(Connectivity.Request.Runtime.RequestContext rContext, Connectivity.Request.Document.Currency.FileOperationRecord file, System.String workingFolder)
        {
            return this.RealHandler.CreateDwfFile(rContext, file, workingFolder);
        }
    }
}
