/*
 * Holds the chosen packer type. With no argument it chains to the one-argument constructor with
 * NullPacker, which is described as no compression.
 */
using System.ComponentModel;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base
{
    public class PackingParameters
    {
        public enum PackerType
        {
            [Description("No Compression")]
            NullPacker = 0,
            /// <summary>
            /// Values after NullPacker are numbered implicitly: LZMA 1, LZO 2, Tiled 3.
            /// </summary>
            [Description("LZMA Compression")]
            LzmaPacker,
            [Description("LZO Compression")]
            LzoPacker,
            [Description("Tiled")]
            Tiled
        }

        public PackingParameters() : this(PackerType.NullPacker)
        {
            
        }
        public PackingParameters(PackerType type)
        {
            Packer = type;
        }
        public PackerType Packer { get; set; }
    }
}
