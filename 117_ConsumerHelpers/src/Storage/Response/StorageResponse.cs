using System;
using ConsumerHelpers.Storage.Response.XML;
using System.Web;

namespace ConsumerHelpers.Storage.Response
{
    /// <summary>
    /// Object containing the converted Response XML schema
    /// </summary>
    public class StorageResponse
    {
        /// <summary>
        /// Does the response block contain a parentFolder element
        /// </summary>
        public bool HasParent { get; set; }

        /// <summary>
        /// If response block contains a parentFolder element, it is stored in this variable
        /// </summary>
        public StorageItem ParentFolder { get; set; }

        /// <summary>
        /// Error status and error code, if any.
        /// </summary>
        public ConsumerHelpers.Storage.Response.XML.Response Response { get; set; }
    }
}
