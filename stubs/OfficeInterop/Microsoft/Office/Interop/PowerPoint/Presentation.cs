// Stand-in for PowerPoint's automation interop: an open presentation.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Presentation
    {
        PrintOptions PrintOptions { get; }
        PageSetup PageSetup { get; }
        Master SlideMaster { get; }
        Slides Slides { get; }
        void PrintOut(int From, int To, string PrintToFile, int Copies, MsoTriState Collate);
        void Close();
    }
}
