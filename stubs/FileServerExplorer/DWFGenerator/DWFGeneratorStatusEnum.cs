// Stand-in for the drafting host's view-file (DWF) publisher: the outcome of a publish.
namespace DWFGenerator
{
    public enum DWFGeneratorStatusEnum
    {
        FILESERROR
    }
}
