/*
 * Opts out of pasting: Check and Valid always report false and GetSources returns null, so this
 * handler accepts no clipboard objects and supplies no sources.
 */
using System.Collections.Generic;

using Connectivity.Explorer.Framework;
using Connectivity.Common;
using Connectivity.Request.Document;
using Connectivity.Services.Document;
using AutoCADPrev;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    class PastableFileExtensionHandler : IPastableObjectHandler
    {
        #region IPastableObjectHandler Members

        public bool Check(ref List<IPastable> objs, ExplorerObjectClipboard.CheckTypeEnum checkType)
        {
            return false;
        }

        public List<object> GetSources(List<IPastable> objs)
        {
            return null;
        }

        public bool Valid
        {
            get { return false; }
        }


        #endregion
    }
}
