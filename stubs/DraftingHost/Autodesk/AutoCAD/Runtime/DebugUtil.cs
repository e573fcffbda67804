// Stand-in for the drafting host's debug helpers, handed on to System.Diagnostics.Debug.
using System.Diagnostics;

namespace Autodesk.AutoCAD.Runtime
{
    public static class DebugUtil
    {
        public static void Assert(bool condition, string message)
        {
            Debug.Assert(condition, message);
        }

        public static bool Verify(bool condition)
        {
            Debug.Assert(condition);
            return condition;
        }
    }
}
