/*
 * Supplies bill-of-materials component names for the file types listed on the class. Internal
 * parts are named after their file name, without folder or extension; any other part gets null, so
 * this handler gives it no name.
 */
using System.IO;

using Connectivity.Services.Document;
using Connectivity.Request.Runtime;
using Connectivity.Request.Document.Services;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Request.ExtensionHandler.Autocad.Internal;

namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    [ExtensionHandler(new string[] {     "dwg", "dws", "wdp", "wdt", "wdl", "wdd", "dat", "wdw", "loc", "mst", "wdr", "wdx", "wdi", "wdf", "wdn", "wda", "inst",
                                         "dgn", "hlm", "s01", "sht", "dgnlib", "rdl", "AutoCAD" })]
    public class BomBuilderExtensionHandler : IBomBuilderExtensionHandler
    {
        public BomBuilderExtensionHandler()
        {
        }

        #region IBomBuilderExtensionHandler Members

        public string GetComponentName(RequestContext rContext, string fileName, bool internalPart)
        {
            if (internalPart) // internals don't have a component field
            {
                // For example, a fileName of C:\work\pump.dwg yields pump.
                return Path.GetFileNameWithoutExtension(fileName);
            }
            else
            {
                return null;
            }
        }

        #endregion IBomBuilderExtensionHandler Members
    }
}
