// Stand-in for Office (shared types)'s automation interop: the WordArt styles.
namespace Microsoft.Office.Core
{
    public enum MsoPresetTextEffect
    {
        msoTextEffect1 = 0, msoTextEffect2 = 1
    }
}
