namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Helpers shared by the bridge's data descriptions.
    /// </summary>
    public class UtilityNet
    {
        /// <summary>
        /// Bytes one value of the type takes in native memory, as SemanticManager reads them: a
        /// date is a 64-bit value and a Boolean one byte. Strings, arrays and bitmaps have no
        /// fixed size and give 0.
        /// </summary>
        public static uint SizeOfType(SystemNet.TypesEnum type)
        {
            switch (type)
            {
                case SystemNet.TypesEnum.TByte:
                case SystemNet.TypesEnum.TBoolean:
                    return 1;
                case SystemNet.TypesEnum.TShort:
                    return 2;
                case SystemNet.TypesEnum.TLong:
                case SystemNet.TypesEnum.TFloat:
                    return 4;
                case SystemNet.TypesEnum.TDouble:
                case SystemNet.TypesEnum.TLongLong:
                case SystemNet.TypesEnum.TDateTime:
                    return 8;
                default:
                    return 0;
            }
        }
    }
}
