// Stand-in for the file server client's request framework: marks a class as the handler of file extensions.
using System;
using Connectivity.Request.Document.Currency.ExtensionHandler;

namespace Connectivity.Request.Document.Services
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExtensionHandlerAttribute : Attribute
    {
        public ExtensionHandlerAttribute(params string[] extensions)
        {
            Extensions = extensions;
        }

        public string[] Extensions { get; private set; }
        public FileOwner FileOwner { get; set; }
    }
}
