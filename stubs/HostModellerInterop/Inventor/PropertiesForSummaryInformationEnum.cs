// Stand-in for the host modeller's interop: property ids of the summary information set.
namespace Inventor
{
    public enum PropertiesForSummaryInformationEnum
    {
        kThumbnailSummaryInformation = 17,
    }
}
