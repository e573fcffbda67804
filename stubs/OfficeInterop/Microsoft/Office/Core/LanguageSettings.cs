// Stand-in for Office (shared types)'s automation interop: the language settings of the program.
namespace Microsoft.Office.Core
{
    public interface LanguageSettings
    {
        int get_LanguageID(MsoAppLanguageID Id);
    }
}
