// The C++ runtime's managed module support that Module1's start-up and unload code uses; each mixed
// assembly carries its own copy.
namespace CrtImplementationDetails
{
    /// <summary>
    /// The type whose module is this assembly's module (Module1.GetThisModuleHandle).
    /// </summary>
    internal static class ThisModule
    {
    }

    internal static class Progress
    {
        /// <summary>
        /// How far a start-up or unload step has come; zero is "not started".
        /// </summary>
        internal enum State
        {
        }
    }
}
