
/// <summary>
/// The separators of the colour and vector strings the parsers read: the values are written
/// space-separated ("1.0 1.0 1.0", the default ambient light colour; the grid and sketch colours
/// are split on ' ' too).
/// </summary>
internal partial class Module1
{
    private const char ColorSeparator = ' ';
    private const char GainedColorSeparator = ' ';
    private const char VectorSeparator = ' ';
}
