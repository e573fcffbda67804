namespace RCServerProxies2012
{
    /// <summary>
    /// Both server versions speak through the same content and knowledge library proxies, so the
    /// proxy-to-client converters are those of the 2011 plug-in.
    /// </summary>
    public class Conversion : RCServerProxies2011.Conversion
    {
    }
}
