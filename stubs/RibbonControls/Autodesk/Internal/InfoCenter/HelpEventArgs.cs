// Stand-in for the ribbon library: a help request from the info center.
using System;

namespace Autodesk.Internal.InfoCenter
{
    public class HelpEventArgs : EventArgs
    {
        /// <summary>Whether the help is a topic of the product's compiled help file (else a URI).</summary>
        public bool IsChmFile { get; set; }

        public string Topic { get; set; }

        public string Uri { get; set; }
    }
}
