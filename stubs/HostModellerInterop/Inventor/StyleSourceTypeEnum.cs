// Stand-in for the host modeller's interop: the StyleSourceTypeEnum values that interop signatures name.
namespace Inventor
{
    public enum StyleSourceTypeEnum
    {
    }
}
