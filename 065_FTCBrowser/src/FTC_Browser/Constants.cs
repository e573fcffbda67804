/*
 * Groups two fixed strings, an identifier name and a GUID text, under a nested class.
 */
namespace FTC_Browser
{
    public sealed class Constants
    {
        public sealed class COM
        {
            public const string TrackChangesBrowserProgId = "FreewayTrackChangesBrowser1";
            public const string TrackChangesBrowserGuid = "BEB0A697-747E-4635-9DEB-8060097A6C82";
        }
    }
}
