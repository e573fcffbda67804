// Stand-in for Word's automation interop: whether changes are saved on closing.
namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveOptions
    {
        wdDoNotSaveChanges = 0, wdPromptToSaveChanges = -2, wdSaveChanges = -1
    }
}
