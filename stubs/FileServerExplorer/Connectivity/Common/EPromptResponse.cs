// Stand-in for the file server client's common library: a value of a prompt.
namespace Connectivity.Common
{
    public enum EPromptResponse
    {
        kOk, kCancel, kYes, kNo
    }
}
