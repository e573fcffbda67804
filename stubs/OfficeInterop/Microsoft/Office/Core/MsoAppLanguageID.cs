// Stand-in for Office (shared types)'s automation interop: which language setting is read.
namespace Microsoft.Office.Core
{
    public enum MsoAppLanguageID
    {
        msoLanguageIDInstall = 1, msoLanguageIDUI = 2, msoLanguageIDHelp = 3
    }
}
