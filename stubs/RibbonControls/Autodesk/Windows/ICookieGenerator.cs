// Stand-in for the ribbon library: makes the cookie that names a tab, panel or item in saved states.

namespace Autodesk.Windows
{
    public interface ICookieGenerator
    {
        string GenerateCookie(object obj);
    }
}
