// Stand-in for the usage telemetry library: the mode the facade runs in.
namespace MC3DotNetWrapper
{
    public enum MC3_MODE_MANAGED
    {
        MC3_PRODUCTION_MODE,
    }
}
