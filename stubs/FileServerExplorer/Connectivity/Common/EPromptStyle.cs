// Stand-in for the file server client's common library: a value of a prompt.
namespace Connectivity.Common
{
    public enum EPromptStyle
    {
        kInformationPrompt, kConfirmationPrompt, kOKCancel
    }
}
