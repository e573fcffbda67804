// Stand-in for the file server client's batch plot library: the machine's printers, read through System.Drawing.Printing.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;

namespace Connectivity.Common.BatchPlot
{
    public static class PrinterUtil
    {
        public static IEnumerable<string> InstalledPrinters
        {
            get
            {
                foreach (string printer in PrinterSettings.InstalledPrinters)
                    yield return printer;
            }
        }

        public static string DefaultPrinter
        {
            get { return new PrinterSettings().PrinterName; }
        }

        public static bool IsPrinterInstalled(string printer)
        {
            foreach (string installed in InstalledPrinters)
            {
                if (string.Equals(installed, printer, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        // "name on port" as the Office programs give it.
        public static string GetPrinterNameWithoutPort(string printer)
        {
            int i = printer.LastIndexOf(" on ", StringComparison.Ordinal);
            return i < 0 ? printer : printer.Substring(0, i);
        }

        // Sizes in hundredths of an inch, as System.Drawing gives them.
        public static List<PaperSize> GetSupportedPaperSizes(string printer)
        {
            List<PaperSize> sizes = new List<PaperSize>();
            if (!IsPrinterInstalled(printer))
                return sizes;
            PrinterSettings settings = new PrinterSettings { PrinterName = printer };
            foreach (System.Drawing.Printing.PaperSize size in settings.PaperSizes)
                sizes.Add(new PaperSize(size.Width, size.Height) { PaperName = size.PaperName, PaperKind = size.Kind });
            return sizes;
        }

        // The printer's default paper, or US Letter where the printer is unknown.
        public static PaperSize GetDefaultPaperSize(string printer)
        {
            if (IsPrinterInstalled(printer))
            {
                System.Drawing.Printing.PaperSize size = new PrinterSettings { PrinterName = printer }.DefaultPageSettings.PaperSize;
                return new PaperSize(size.Width, size.Height) { PaperName = size.PaperName, PaperKind = size.Kind };
            }
            return new PaperSize(850, 1100) { PaperName = "Letter", PaperKind = PaperKind.Letter };
        }

        // The printer's paper that matches the size, else its default paper.
        public static PaperSize GetPrinterCompatiblePaperSize(string printer, PaperSize size, MatchPaperSize match)
        {
            foreach (PaperSize supported in GetSupportedPaperSizes(printer))
            {
                if (match != null ? match(supported, size) : Math.Abs(supported.Width - size.Width) < 1 && Math.Abs(supported.Height - size.Height) < 1)
                    return supported;
            }
            return GetDefaultPaperSize(printer);
        }

        public static SheetSize GetSheetSize(double width, double height, bool isInch, NumberFormatInfo format)
        {
            return new SheetSize(width, height, isInch, format);
        }

        public static string GetFormattedStamp(Page page)
        {
            return page.Stamp == null || page.Stamp.Text == null ? string.Empty : page.Stamp.Text;
        }
    }
}
