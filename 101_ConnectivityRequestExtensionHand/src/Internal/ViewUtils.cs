/*
 * Finds which viewer executable should open a local file, using the request context given at
 * construction to look up application locations.
 */
using System;
using System.IO;
using Connectivity.Request.Runtime;

namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    class ViewUtils
    {
        private RequestContext m_RContext;

        public ViewUtils(RequestContext rContext)
        {
            if (rContext == null)
            {
                // A context is required here because GetViewerPath uses it.
                throw new Exception("rContext == null");
            }

            m_RContext = rContext;
        }

        public string GetViewerPath(string fileToView)
        {
            FileInfo fileInfo = new FileInfo(fileToView);

            if (!fileInfo.Exists)
            {
                // A missing file throws a plain exception with no message.
                throw new Exception();
            }

            string extension = fileInfo.Extension.ToLower();
            // The extension is lower-cased first, so .DWG also matches; any other extension gives
            // null.
            if (extension == ".dwg")
            {
                ApplicationLocations appLocations = new ApplicationLocations(m_RContext);
                return appLocations.GetDwgViewerPath();
            }

            return null;
        }
    }
}
