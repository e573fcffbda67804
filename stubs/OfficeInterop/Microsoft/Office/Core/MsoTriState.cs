// Stand-in for Office (shared types)'s automation interop: a three-state flag.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateMixed = -2, msoTriStateToggle = -3
    }
}
