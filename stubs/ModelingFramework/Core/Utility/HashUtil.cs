// Stand-in for the modelling framework: combines hash codes.
namespace Autodesk.Catalyst.Components.Core.Utility
{
    public static class HashUtil
    {
        public static int MixCodes(int code, int seed)
        {
            unchecked
            {
                return (seed * 397) ^ code;
            }
        }
    }
}
