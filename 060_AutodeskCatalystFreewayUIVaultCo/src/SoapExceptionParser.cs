namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    using System;
    using System.Globalization;
    using System.Collections;
    using System.Collections.Generic;
    using System.Resources;
    using System.Reflection;
    using System.Web.Services.Protocols;

    public class SoapExceptionParser : IExceptionParser
    {

        // Constructor
        public SoapExceptionParser()
        {
            // load the error code to description resource file
            LoadErrorCodeDescriptions();
        }

        /// <summary>
        /// Returns the error code for the given exception
        /// </summary>
        public string GetErrorCode(Exception ex)
        {
            return VaultExceptionHandler.GetErrorCodeString(ex);
        }

        /// <summary>
        /// Return a descriptive message based on the descendant of SoapException
        /// based on the soap detail xml.
        /// </summary>
        public string GetMessage(Exception ex)
        {
            SoapException sEx = ex as SoapException;
            if (sEx == null || sEx.Detail == null) 
            {
                return null;
            }

            // get the detail xml from the soap excepiton
            string detailXml = sEx.Detail.InnerXml;
            
            if (detailXml != null)
            {
                // look up the string for the error code
                string resourceStr = GetErrorCodeDescriptionFromXML(detailXml);
                if (resourceStr != null) 
                {
                    // get the soap parameters
                    IList<string> soapParams = GetSoapParameters(detailXml);

                    // return the formatted string
                    return FormatResourceString(resourceStr, soapParams);
                }
            }

            // if something unexpected has happened getting at the description 
            // resort to just returning the soap message
            return sEx.Message;

        }

        #region Private

        /// <summary>
        /// Static and reloaded by every constructor call, so each new parser replaces the shared
        /// table for all instances.
        /// </summary>
        static Dictionary<int, string> mErrorCodeDescriptions;

        private static void LoadErrorCodeDescriptions()
        {
            mErrorCodeDescriptions = new Dictionary<int, string>();

            ResourceManager rm =
                new ResourceManager("Autodesk.Catalyst.Freeway.UI.VaultCommands.Properties.VaultErrorCodeDescriptions",
                Assembly.GetExecutingAssembly());
            // The resource set is read once, for the UI culture current at construction; a later
            // culture change needs a new parser.
            ResourceSet resSet = rm.GetResourceSet(CultureInfo.CurrentUICulture, true, true);

            int keyInt;
            // A key that fails to parse becomes 0 and is never looked up, because codes at or
            // below zero return no description.
            foreach (DictionaryEntry resPair in resSet)
            {
                // get the key and description
                string key = resPair.Key as string;
                string valueStr = resPair.Value as string;

                // parse the key to an int
                int.TryParse(key, out keyInt);

                // check to see if these values already exist
                if (!mErrorCodeDescriptions.ContainsKey(keyInt) && !string.IsNullOrEmpty(valueStr)) 
                {
                    mErrorCodeDescriptions.Add(keyInt, valueStr);
                }
            }
        }

        private string GetErrorCodeDescription(int errorCode)
        {
            // if it's an unknown error code don't bother
            if (errorCode <= 0)
            {
                return null;
            }

            if (mErrorCodeDescriptions.ContainsKey(errorCode))
            {
                return mErrorCodeDescriptions[errorCode];
            }

            return null;
        }

        private IList<string> GetSoapParameters(string soapDetailXml)
        {
            // find soap parameters tags if any are found add them to the list
            List<string> parameters = new List<string>();
            string parameter = null;
            int counter = 0;
            // Parameter ids start at 1 and are read consecutively; a gap stops the scan, so later
            // parameters are dropped.
            do
            {
                string startTag = string.Format("<sl:param sl:pid=\"{0}\">", counter + 1);
                string endTag = "</sl:param>";
                counter++;
                parameter = VaultExceptionHandler.GetXMLTagString(startTag, endTag, soapDetailXml);

                if (parameter != null)
                {
                    parameters.Add(parameter);
                }
            }
            while (parameter != null);

            return parameters;
        }

        private string FormatResourceString(string resourceStr, IList<string> soapParams)
        {
            // go through the params and replace the format placeholders with the actual value
            string param1;
            int counter = 0; // should be zero
            // Placeholder {n} takes parameter n, zero-based, so pid 1 fills {0}. The loop runs one
            // index past the last parameter, blanking that placeholder; higher unfilled
            // placeholders stay in the text.
            do
            {
                param1 = null;
                if (counter < soapParams.Count)
                {
                    param1 = soapParams[counter];
                }

                // now get the format tag i.e. {0}
                string formatTag = ("{" + counter.ToString() + "}");
                if (param1 != null) 
                {
                    // Literal replacement rather than string.Format, so braces in a description or
                    // a parameter value never throw.
                    resourceStr =  resourceStr.Replace(formatTag, param1);
                }
                else
                {
                    // replace format tag with empty string so as not to confuse the user
                    resourceStr =  resourceStr.Replace(formatTag, string.Empty);
                }
                counter++;
            } while (param1 != null);

            return resourceStr;
        }

        private string GetErrorCodeDescriptionFromXML(string soapDetailXml)
        {
            // format --<sl:errorcode>160236</sl:errorcode>--
            if (string.IsNullOrEmpty(soapDetailXml))
            {
                return null;
            }

            string errorCodeString =
                VaultExceptionHandler.GetXMLTagString("<sl:errorcode>", "</sl:errorcode>", soapDetailXml);

            int errorCode;
            // A missing error code tag gives null, which fails to parse here and sends GetMessage
            // to the plain SOAP message.
            if (!int.TryParse(errorCodeString, out errorCode))
            {
                return null;
            }

            return this.GetErrorCodeDescription(errorCode);
        }

        
        #endregion
    }

}
