// Stand-in for the host modeller's interop: the HealthStatusEnum values that interop signatures name.
namespace Inventor
{
    public enum HealthStatusEnum
    {
    }
}
