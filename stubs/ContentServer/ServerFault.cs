// Stand-in server: an operation failure sent back as a SOAP fault carrying the server error code.
using System;

namespace ContentServer
{
    public class ServerFault : Exception
    {
        public const string SignedOut = Connectivity.Proxies.Utils.SecurityUtilities.SignedOutCode;
        public const string BadCredentials = "301";
        public const string LibraryNotFound = "1400";
        public const string LibraryExists = "1401";
        public const string ItemNotFound = "1402";

        public readonly string Code;

        public ServerFault(string code, string message)
            : base(message)
        {
            Code = code;
        }
    }
}
