/*
 * Turns exceptions from web service calls into forms the caller can report.
 * GetWrappedSoapException wraps a SoapException in a ProxySoapException, using GetErrorCode to
 * read the text between <sl:errorcode> tags in its Detail XML through GetXMLTagString.
 * DiscoverWebExHandler maps selected WebException and UriFormatException cases to a
 * TUGeneralException carrying one of the string keys declared here. When no case matches, each
 * method returns the input exception unchanged.
 */
using System;
using Autodesk.InventorBuilder;
using System.Web.Services.Protocols;

namespace ProxyContent
{
    public static class ProxyExceptionUtil
    {
        /// <summary>
        /// String keys handed to TUGeneralException in place of the caught exception;
        /// DiscoverWebExHandler picks one according to which check matches.
        /// </summary>
        public const string INVALID_CCADMIN  = "TU.InvalidCCAdmin";
        public const string INVALID_SRVNAMEFORMAT = "TU.InvalidServerNameFormat";
        public const string SRV_NOT_FOUND = "TU.ServerNotFound";
        public const string ADMS_NOT_INSTALL = "TU.ADMSNotInstall";
        public const string WA_NOT_SUPPORT = "TU.WANotSupport";
        public const string WA_CROSSDOMAIN_ERR = "TU.CrossDomainErr";
        public const string UNSUPT_TRANS_TO = "TU.UnsupportedTransferTo";
        public const string UNSUPT_TRANS_FROM = "TU.UnsupportedTransferFrom";

        public const string STR_TUSOAPCODE = "TU.SoapExCode:";
        public const string STR_TUIOEX = "TU.IOException";

        public const string STR_INCOMPATIBLE_WITHVER = "TU.INCOMPATIBLEWITHVER";
        public const string STR_VER = "TU.VER";
        /// <summary>
        /// Only a SoapException is wrapped, with the code from GetErrorCode and the original kept
        /// as the second argument; any other exception, including null, comes back as it is.
        /// </summary>
        public static Exception GetWrappedSoapException(Exception ex)
        {
            SoapException sex = ex as SoapException;
            if (sex != null)
            {
                return new ProxySoapException(GetErrorCode(sex), sex); 
            }
            return ex;
        }

        /// <summary>
        /// The wrapper's ErrorCode holds the exception's HRESULT. The two HRESULT values on a
        /// WebException are tested first, so such a WebException never reaches the
        /// UriFormatException check. Anything unmatched is returned unchanged, and isWA only
        /// chooses between WA_NOT_SUPPORT and ADMS_NOT_INSTALL.
        /// </summary>
        public static Exception DiscoverWebExHandler(Exception ex, bool isWA)
        {
            //Web exception handling
            System.Runtime.InteropServices.ErrorWrapper errorWrap = new System.Runtime.InteropServices.ErrorWrapper(ex);
            if (errorWrap != null)
            {
                //sometimes cross domain access will throw this exception.
                //0x80131509 (InvalidOperationException) or 0x80131500 (Exception)
                if (errorWrap.ErrorCode == -2146233079 || errorWrap.ErrorCode == -2146233088)
                {
                   //Partilib with Authentication does not add group right, report Microsoft internal server error Directory Listing denied
                    if (ex is System.Net.WebException)
                    {                        
                        System.Net.WebException awe = (System.Net.WebException)ex;
                        System.Net.WebException innerWex = awe.InnerException as System.Net.WebException;
                        if (innerWex != null)
                        {
                            System.Net.HttpWebResponse innerResponse = innerWex.Response as System.Net.HttpWebResponse;
                            if (innerResponse != null)
                            {
                                // The 401 test comes before the status test below, so an inner 401
                                // response yields WA_CROSSDOMAIN_ERR even when its Status is
                                // ProtocolError.
                                if (innerResponse.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                                {
                                    return new TUGeneralException(WA_CROSSDOMAIN_ERR);
                                }
                            }

                            //for admin path: The remote server returned an unexpected response: (401) Unauthorized.
                            //for ImageHandler(WebService): The remote server returned an error: (404) Not Found.
                            if (innerWex.Status == System.Net.WebExceptionStatus.ProtocolError || innerWex.Status ==  System.Net.WebExceptionStatus.ConnectFailure)
                            {
                                if (isWA)
                                {
                                    return new TUGeneralException(WA_NOT_SUPPORT);
                                }
                                else
                                {
                                    return new TUGeneralException(ADMS_NOT_INSTALL);
                                }
                            }
                        }
                        //check this last
                        return new TUGeneralException(SRV_NOT_FOUND);
                    }
                }
            }
            
            //test invalid domain name

            if (ex is System.UriFormatException)
            {
                return new TUGeneralException(INVALID_SRVNAMEFORMAT);
            }

            return ex;
        }


        /// <summary>
        /// A non-SoapException leaves the result empty. With Detail present the code is the text
        /// between the errorcode tags, or null when a tag is missing; without Detail, Source is
        /// used. Any null becomes String.Empty, so callers never get null.
        /// </summary>
        public static string GetErrorCode(Exception ex)
        {
            string wseErrorMsg = String.Empty;
            SoapException sex = ex as SoapException;
            if (sex != null)
            {
                if (sex.Detail != null)
                {
                    wseErrorMsg = GetXMLTagString("<sl:errorcode>", "</sl:errorcode>", sex.Detail.InnerXml);
                }
                else
                {
                    wseErrorMsg = sex.Source;
                }
            }

            if (wseErrorMsg != null)
            {
                return wseErrorMsg;
            }

            return String.Empty;
        }

        /// <summary>
        /// Returns the text between the first starttag and the first endtag found from that point
        /// on, or null when xmlstring is null or either tag is absent. For example,
        /// "&lt;sl:errorcode&gt;E42&lt;/sl:errorcode&gt;" gives iStart 0 and iEnd 17, so the length
        /// is 17 − 14 − 0 = 3 and the result is "E42".
        /// </summary>
        private static string GetXMLTagString(string starttag, string endtag, string xmlstring)
        {
            string ret_string = null;

            if (xmlstring != null)
            {
                int iStart = xmlstring.IndexOf(starttag);

                int iEnd = (iStart > -1) ? xmlstring.IndexOf(endtag, iStart) : -1;

                if (iStart > -1 && iEnd > -1)
                {
                    ret_string = xmlstring.Substring(iStart + starttag.Length, iEnd - starttag.Length - iStart);
                }
            }

            return ret_string;
        }

    }
}
