namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    // The other half of CrashCommandInteractor (in place of the assembly's native half): the crash itself,
    // a write through a null pointer. The runtime turns the access violation into an exception that
    // leaves the command-state event unhandled, which is the crash the command is there to cause.
    public partial class CrashCommandInteractor
    {
        private unsafe void CreateCrash()
        {
            int* nullPointer = null;
            *nullPointer = 0;
        }
    }
}
