using System;
using System.IO;
using Xunit;

// The explorer stand-in prints a Word document through 067's extension and the Office stand-in.
public class OfficePrintTests : IDisposable
{
    readonly string file = Path.Combine(Path.GetTempPath(), "wprint" + Guid.NewGuid().ToString("N") + ".docx");

    public void Dispose() { File.Delete(file); }

    [Fact]
    public void WordDocumentPrint_GoesThroughWordOnTheChosenPrinter()
    {
        File.WriteAllText(file, "text");
        string handlers = typeof(Connectivity.Explorer.ExtensionHandler.Office.WordExtHandler).Assembly.Location;
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, Program.Main(new[] { handlers, "print", file, "Office Printer" }));
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Contains("Word printed " + file + ": 1 copies on 'Office Printer', portrait", output.ToString());
    }
}
