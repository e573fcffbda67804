/*
 * Registers a view-launch handler for dwg files. It returns an empty restriction string for every
 * file name, whatever the request context.
 */
using Connectivity.Request.Runtime; 
using Connectivity.Request.Document.Services;
using Connectivity.Request.Document.Currency.ExtensionHandler; 
using Connectivity.Request.ExtensionHandler.Autocad.Internal; 

namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    [ExtensionHandler(new string[] { "dwg" })]
    public class ViewLauncherExtensionHandler : IViewLauncherExtensionHandler
    {
        #region IViewLauncherExtensionHandler Members

        public string GetViewFileRestriction(RequestContext rContext, string fileName)
        {
            return string.Empty;
        }

        #endregion
    }
}
