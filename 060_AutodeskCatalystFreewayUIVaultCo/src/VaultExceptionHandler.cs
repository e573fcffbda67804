/*
 * Pulls error codes out of SOAP exceptions by taking the text between a start and an end tag in
 * the fault's detail XML. GetErrorCodeString hands the tag search to GetXMLTagString and falls
 * back to the exception's Source when there is no detail, while null or non-SOAP exceptions yield
 * null.
 */
namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    using System;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP Exception Helpers.
    /// </summary>
    class VaultExceptionHandler
    {
        #region Methods

        public static string GetErrorCodeString(Exception e) {

            string errorCodeString = null;

            if (e == null)
            {
                return errorCodeString;
            }

            SoapException ex = e as SoapException;

            if (ex != null)
            {       
                // SOAP detail exceptions, note parsing is VERY dependent on the vault down
                // level manager.
                if(ex.Detail != null) 
                {
                    // The result is the raw tag text, or null if the tags are absent;
                    // SoapExceptionParser turns it into a number with int.TryParse.
                    errorCodeString =  GetXMLTagString(  "<sl:errorcode>" , 
                                                            "</sl:errorcode>" , 
                                                            ex.Detail.InnerXml );
                }
                // Everything else, grab the source
                else 
                {
                    errorCodeString = ex.Source;
                }
            
            }
            return errorCodeString;
        }

        public static string GetXMLTagString( string startTag , 
                                              string endTag , 
                                              string xmlString ) 
        {
            string tagString =  null;


            if(xmlString != null) 
            {
                int startIndex = xmlString.IndexOf(startTag); 
                // The end tag is searched from startIndex, so an end tag that appears before the
                // start tag is ignored; only the first match is used.
                int endIndex = ( startIndex > -1 ) ? xmlString.IndexOf(endTag,startIndex) : -1;
                if ( (startIndex > -1 ) && ( endIndex > -1 ) ) 
                {
                    // The slice starts just after the start tag: for "<a>42</a>", startIndex 0 and
                    // endIndex 5 give Substring(3, 2), which is "42".
                    tagString = xmlString.Substring(startIndex+startTag.Length , 
                                                    endIndex - startIndex - startTag.Length);
                }
            }
            return tagString;
        }

        #endregion

    }
}
