// Stand-in for the modelling framework: one codec pass, SourceBytes read from Source, output to Target.
using System.IO;

namespace Autodesk.Catalyst.Components.Interfaces.Codecs
{
    public class CodecContext
    {
        public Stream Source { get; set; }
        public Stream Target { get; set; }
        public int SourceBytes { get; set; }
    }
}
