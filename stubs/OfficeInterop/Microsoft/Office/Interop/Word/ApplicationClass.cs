// Stand-in for Word's automation interop: the class that starts Word.
namespace Microsoft.Office.Interop.Word
{
    public class ApplicationClass : Application
    {
    }
}
