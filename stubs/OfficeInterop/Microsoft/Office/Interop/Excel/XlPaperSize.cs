// Stand-in for Excel's automation interop: the paper sizes.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlPaperSize
    {
        xlPaperLetter = 1, xlPaperLetterSmall = 2, xlPaperTabloid = 3, xlPaperLedger = 4, xlPaperLegal = 5,
        xlPaperStatement = 6, xlPaperExecutive = 7, xlPaperA3 = 8, xlPaperA4 = 9, xlPaperA4Small = 10, xlPaperA5 = 11,
        xlPaperB4 = 12, xlPaperB5 = 13, xlPaperFolio = 14, xlPaperQuarto = 15, xlPaper10x14 = 16, xlPaper11x17 = 17,
        xlPaperNote = 18, xlPaperEnvelope9 = 19, xlPaperEnvelope10 = 20, xlPaperEnvelope11 = 21, xlPaperEnvelope12 = 22,
        xlPaperEnvelope14 = 23, xlPaperCsheet = 24, xlPaperDsheet = 25, xlPaperESheet = 26, xlPaperEnvelopeDL = 27,
        xlPaperEnvelopeC5 = 28, xlPaperEnvelopeC3 = 29, xlPaperEnvelopeC4 = 30, xlPaperEnvelopeC6 = 31,
        xlPaperEnvelopeC65 = 32, xlPaperEnvelopeB4 = 33, xlPaperEnvelopeB5 = 34, xlPaperEnvelopeB6 = 35,
        xlPaperEnvelopeItaly = 36, xlPaperEnvelopeMonarch = 37, xlPaperEnvelopePersonal = 38, xlPaperFanfoldUS = 39,
        xlPaperFanfoldStdGerman = 40, xlPaperFanfoldLegalGerman = 41, xlPaperCustom = -4157
    }
}
