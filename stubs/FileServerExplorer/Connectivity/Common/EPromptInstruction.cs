// Stand-in for the file server client's common library: a value of a prompt.
namespace Connectivity.Common
{
    public enum EPromptInstruction
    {
        kAlwaysPrompt, kSkipPrompt, kAltPrompt
    }
}
