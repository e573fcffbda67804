using System.Collections.Generic;

namespace PriveRo.IsdCodecAPI.Core
{
    /// <summary>
    /// Collection of codecs.
    /// </summary>
    public sealed class CodecInfoCollection : List<CodecInfo>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CodecInfoCollection()
        {
        }
    }
}
