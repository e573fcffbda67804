// Stand-in for the host modeller's interop: the ComparisonTypeEnum values that interop signatures name.
namespace Inventor
{
    public enum ComparisonTypeEnum
    {
    }
}
