/*
 * Prints worksheets of Excel workbooks through a lazily started Excel automation instance, and
 * reads each sheet's page setup back as Page objects. Pages opens a file, turns every worksheet's
 * printer, paper, orientation, color and scale into a Page, then closes all workbooks. Print
 * reopens the file and pushes one Page's settings onto the sheet with the matching name. It can
 * also draw a grid of watermarks and a header or footer stamp picture, then prints the sheet and
 * closes the workbook without saving. Both run inside ChangeLocaleHelper, which may switch the
 * thread culture and restores it afterwards. The Excel instance, the printer port table read from
 * the registry and the parsed port keyword stay cached in fields across calls until Dispose quits
 * Excel.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Connectivity.Explorer.BatchPlot;

namespace Connectivity.Explorer.ExtensionHandler.Office
{
    using Connectivity.Common.BatchPlot;

    using Connectivity.Services.Document;
    using Connectivity.Common;
    using PaperKind = System.Drawing.Printing.PaperKind;
	
	/// <summary>
    /// Represents the custom control for the handling of the printing.
    /// </summary>
    public class ExcelPrintHandler : IPrintHandler, IDisposable
    {

        #region Public consts
        /// <summary>
        /// Gets the excel extension.
        /// </summary>
        public const string XLS_EXTENSION = ".xls";

        #endregion
        #region Private attributes

        /// <summary>
        /// Created on first use of the App property and shared by every later Pages and Print call.
        /// Dispose quits Excel and clears this field, so the next App access starts a new instance.
        /// </summary>
        Excel.Application m_application = null;

        /// <summary>
        /// Maps each printer name listed under the current user's PrinterPorts registry key to the
        /// port part of its value, including the trailing colon. It stays null until
        /// GetPrinterPortsByPrinterName first runs, which fills it once; AddPrinterPortInfo indexes
        /// it by device name afterwards.
        /// </summary>
        Dictionary<string, string> m_printerPorts;

        /// <summary>
        /// Holds -1 until ApplicationVersion reads Excel's major version, then caches that number.
        /// </summary>
        int m_appVersion = -1;

        /// <summary>
        /// The word that separates printer name and port in Excel's ActivePrinter string.
        /// AddPrinterPortInfo parses it once and reuses it while it is non-empty.
        /// </summary>
        string m_portKeyWord = String.Empty;

        #endregion

        #region internal class
        /// <summary>        
        /// A helper class, to support the change the locale characters.
        /// </summary>
        internal class ChangeLocaleHelper : IDisposable
        {
            /// <summary>
            /// The culture the thread is switched to when the condition in the constructor holds.
            /// </summary>
            const string LOCALE_NAME = "en-US";

            /// <summary>
            /// Culture name captured before any switch, so Dispose can put the thread back the way
            /// it found it.
            /// </summary>
            string m_originalLocale;
            
            /// <summary>
            /// Initializes a new instance of the <see cref="ChangeLocaleHelper"/> class.
            /// </summary>
            /// <param name="app">The app.</param>
            public ChangeLocaleHelper(Excel.Application app)
            {
                m_originalLocale = Thread.CurrentThread.CurrentCulture.Name;
                // The switch happens only when Excel's UI language ID equals 1033 and the thread
                // culture is not already en-US, compared without case. In every other case the
                // culture is left alone, and Dispose just reassigns an equivalent culture.
                if (app.LanguageSettings.get_LanguageID(Microsoft.Office.Core.MsoAppLanguageID.msoLanguageIDUI) == 1033 &&
                    string.Compare(m_originalLocale, LOCALE_NAME, true) != 0)
                {
                    // (The latin characters will display to double byte ) in the Pane.GDIGraphicsVisiual
                    // before print operation, need to change the locale characters.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(LOCALE_NAME);
                }
            }

            /// <summary>
            /// Restores the original locale of the current thread.
            /// </summary>
            public void Dispose()
            {
                // Restore the original locale.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(m_originalLocale);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Print the excel file
        /// </summary>
        /// <param name="page">Excel page.</param>
        public void Print(Page page)
        {
            // Type.Missing lets Excel use its own default for an optional COM argument that is
            // passed by position.
            Object missingValue = Type.Missing;
            // Boxed once because the interop signatures take these flags as object.
            Object falseValue = false;
            // Declared outside try so the finally block can close whatever workbook was opened,
            // even when a later step throws.
            Excel.Workbook workbook = null;
         
            // Need use keep locale to print some characters correctly.
            using (new ChangeLocaleHelper(App))
            {
                // The using block around this try restores the thread culture only after the
                // finally block has closed the workbook.
                try
                {
                    // Turns off Excel's prompts, so opening, closing without saving and printing
                    // do not stop on dialogs.
                    App.DisplayAlerts = false;

                    // Opens the file with every optional argument left to Excel's default.
                    workbook = App.Workbooks.Open(page.File.FullName, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                         Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                         Type.Missing, Type.Missing);

                    // For a shared workbook, ExclusiveAccess is requested before any page setup is
                    // changed.
                    if (workbook.MultiUserEditing)
                    {
                        // All later edits to page setup, watermarks and stamps are thrown away,
                        // because the finally block closes the workbook with SaveChanges false.
                        workbook.ExclusiveAccess();
                    }

                    // Only a sheet whose name equals page.Sheet exactly is set up and printed. If
                    // no sheet matches, nothing is printed, and the workbook is still closed.
                    foreach (Excel.Worksheet worksheet in workbook.Worksheets)
                    {
                        // Everything below acts only on this sheet; the other sheets of the
                        // workbook stay untouched.
                        if (worksheet.Name == page.Sheet)
                        {
                            // The return value is ignored. The call matters because it fills
                            // m_printerPorts, which AddPrinterPortInfo indexes on the next line. A
                            // device missing from the registry table makes the dictionary lookup
                            // throw.
                            GetPrinterPortsByPrinterName(page.Device);
                            // Excel wants the active printer as a name, keyword and port.
                            // AddPrinterPortInfo builds that string from the device name.
                            App.ActivePrinter = AddPrinterPortInfo(page.Device);

                            // Any orientation other than Landscape, Auto included, is printed as
                            // portrait.
                            if (page.Setup.Orientation == PageSetup.SetupOrientation.Landscape)
                            {
                                worksheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
                            }
                            else
                            {
                                worksheet.PageSetup.Orientation = Excel.XlPageOrientation.xlPortrait;
                            }

                            // A paper kind with no direct Excel constant comes back as
                            // xlPaperCustom. In that case the printer's own paper number is looked
                            // up instead.
                            Excel.XlPaperSize paperSize = GetExcelPaperByPaperKind(page.Size.PaperKind);
                            if (paperSize != Excel.XlPaperSize.xlPaperCustom)
                            {
                                worksheet.PageSetup.PaperSize = paperSize;
                            }
                            else
                            {
                                // GetPaperRawKind returns the driver's paper number, which is cast
                                // straight to XlPaperSize. When no paper matches, it returns -1,
                                // and -1 is what gets cast and assigned.
                                worksheet.PageSetup.PaperSize = (Excel.XlPaperSize)GetPaperRawKind(page);
                            }

                            // Fit mode fits the sheet on one page both tall and wide. Zoom has to
                            // be false, or Excel uses the zoom percentage and ignores the
                            // FitToPages values.
                            if (page.Setup.Scale == PageSetup.SetupScale.AdjustToFit)
                            {
                                worksheet.PageSetup.FitToPagesTall = 1;
                                worksheet.PageSetup.FitToPagesWide = 1;
                                worksheet.PageSetup.Zoom = false;
                            }
                            else
                            {
                                // Every other scale prints at 100 percent zoom, which turns
                                // fit-to-pages off.
                                worksheet.PageSetup.Zoom = 100;
                            }

                            // Grayscale maps to Excel's black-and-white flag, and any other color
                            // setting clears it.
                            worksheet.PageSetup.BlackAndWhite = (page.Setup.Color == PageSetup.SetupColor.Grayscale);

                            // A watermark is drawn only when one is present and enabled and its
                            // text is not empty. Empty text would make the text shapes pointless.
                            if (page.Watermark != null && page.Watermark.Enabled && !StringUtils.IsNullOrEmpty(page.Watermark.Text))
                            {
                                AddWatermark(worksheet, page);
                            }

                            // A stamp needs only to be present and enabled. AddStamp itself
                            // returns early if the formatted stamp text is empty.
                            if (page.Stamp != null && page.Stamp.Enabled)
                            {
                                AddStamp(worksheet, page);
                            }

                            // Positional PrintOut arguments are From, To, Copies, Preview,
                            // ActivePrinter, PrintToFile, Collate and PrToFileName. This prints
                            // every page of the sheet in page.Copies copies to page.Device,
                            // without preview, file output or collation.
                            worksheet.PrintOut(missingValue, missingValue, page.Copies, falseValue, page.Device,
                                falseValue, falseValue, missingValue);
                        }
                    }

                }
                finally
                {
                    // The workbook is null when Open threw, so there is nothing to close then.
                    if (workbook != null)
                    {
                        // The workbook is closed without saving, so the sheet's page setup,
                        // watermark shapes and header pictures never reach the file on disk.
                        workbook.Close(falseValue, falseValue, missingValue);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the ExcelPrintHandler supports the specified capabilit cap.
        /// </summary>
        /// <param name="cap">The cap.</param>
        /// <returns>
        /// 	<c>true</c> if the ExcelPrintHandler supports the specified capabilit cap; otherwise, <c>false</c>.
        /// </returns>
        public bool Supports(PrintHandlerCapabilities cap)
        {
            // Exactly these ten capabilities are reported as supported, and any other value falls
            // through to false.
            switch (cap)
            {
                case PrintHandlerCapabilities.SelectExternalReferences:
                case PrintHandlerCapabilities.Color:
                case PrintHandlerCapabilities.Paper:
                case PrintHandlerCapabilities.Scale:
                case PrintHandlerCapabilities.Orientation:
                case PrintHandlerCapabilities.Watermarking:
                case PrintHandlerCapabilities.Stamping:
                case PrintHandlerCapabilities.Templates:
                case PrintHandlerCapabilities.Layout:
                case PrintHandlerCapabilities.MultiPage:
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Queries the handler for the list of pages in the file.
        /// </summary>
        /// <returns>
        /// A List of pages.
        /// </returns>
        public List<Page> Pages(FileInfo fi)
        {
            // Receives one Page for each worksheet, in the workbook's sheet order.
            List<Page> pages = new List<Page>();
            Object unused = Type.Missing;
            // Captured before ChangeLocaleHelper runs, so sheet sizes are formatted with the
            // caller's culture rather than any culture switched to below.
            NumberFormatInfo numberFormatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat;

            // Need use keep locale to print some characters correctly.
            using (new ChangeLocaleHelper(App))
            {
                // The finally block closes every open workbook, not just the one opened here, and
                // turns screen updating back on, even when reading a sheet throws.
                try
                {
                    // Dialogs and screen redraws are suppressed while each sheet's page setup is
                    // read.
                    App.DisplayAlerts = false;
                    App.ScreenUpdating = false;
                    // The workbook reference is not kept; the finally block closes it through the
                    // Workbooks collection.
                    Excel.Workbook workbook = App.Workbooks.Open(fi.FullName, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing);
                    foreach (Excel.Worksheet worksheet in workbook.Worksheets)
                    {
                        // Each Page is tied to the file and to the worksheet's name, which Print
                        // later uses to find the sheet again.
                        Page page = new Page(fi, worksheet.Name);
                        // Excel's ActivePrinter carries the port. It is stripped to a bare name so
                        // it can be checked against the installed printers.
                        string activePrinter = PrinterUtil.GetPrinterNameWithoutPort(App.ActivePrinter);
                        // Every sheet gets the same device: Excel's active printer if it is
                        // installed, and the system default printer if not.
                        if (PrinterUtil.IsPrinterInstalled(activePrinter))
                        {
                            page.Device = activePrinter;
                        }
                        else
                        {
                            // Falls back to the default printer so that GetFormatSize below always
                            // asks a printer that exists.
                            page.Device = PrinterUtil.DefaultPrinter;
                        }

                        // The sheet's Excel paper constant is resolved against the papers the
                        // chosen printer actually supports.
                        Excel.XlPaperSize excelPaperSize = worksheet.PageSetup.PaperSize;
                        // GetFormatSize returns the printer's default paper size when there is no
                        // non-custom match.
                        page.Size = GetFormatSize(excelPaperSize, page.Device);

                        // The sheet size text is derived from the resolved paper's measured width
                        // and height, in inches or not as IsInch says.
                        page.Setup.SheetSize = PrinterUtil.GetSheetSize(page.Size.MeasureWidth, page.Size.MeasureHeight, page.Size.IsInch, numberFormatInfo).ToString();

                        // Any orientation other than landscape is reported as Portrait; Auto is
                        // never produced here.
                        if (worksheet.PageSetup.Orientation == Excel.XlPageOrientation.xlLandscape)
                        {
                            page.Setup.Orientation = PageSetup.SetupOrientation.Landscape;
                        }
                        else
                        {
                            page.Setup.Orientation = PageSetup.SetupOrientation.Portrait;
                        }

                        // Excel's black-and-white flag becomes Grayscale, and a cleared flag
                        // becomes Color.
                        if (!worksheet.PageSetup.BlackAndWhite)
                        {
                            page.Setup.Color = PageSetup.SetupColor.Color;
                        }
                        else
                        {
                            page.Setup.Color = PageSetup.SetupColor.Grayscale;
                        }

                        // Excel gives Zoom as the boolean false when fit-to-pages is in effect,
                        // and as a number otherwise. Only that boolean case becomes AdjustToFit,
                        // which Print writes back as one page tall and wide.
                        if (worksheet.PageSetup.Zoom is bool && (bool)worksheet.PageSetup.Zoom == false)
                        {
                            page.Setup.Scale = PageSetup.SetupScale.AdjustToFit;
                        }
                        else
                        {
                            // A numeric zoom of any percentage is reported as ShrinkToFit.
                            page.Setup.Scale = PageSetup.SetupScale.ShrinkToFit;
                        }


                        pages.Add(page);
                    }

                    // The list is returned from inside the try, so the finally block still closes
                    // the workbooks before the caller receives it.
                    return pages;
                }
                finally
                {
                    // Closing the whole collection also closes any other workbook open in this
                    // shared Excel instance.
                    App.Workbooks.Close();
                    App.ScreenUpdating = true;
                }
            }
        }

        /// <summary>
        /// Gets the related files.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <param name="useRelatedDwf">if set to <c>true</c> [use related DWF].</param>
        /// <param name="PlotableObjectSettings">Settings to be used by the plotable object.</param>
        /// <returns></returns>
        public Dictionary<FileVersion, List<FileVersion>> GetRelatedFiles(List<FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings)
        {
            // Delegates to the shared default handler; the settings argument is not passed on.
            return DefaultRelatedFileVersionHandler.GetRelatedFiles(files, useRelatedDwf);
        }

        /// <summary>
        /// Gets the referenced files.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <param name="useRelatedDwf">if set to <c>true</c> [use related DWF].</param>
        /// <param name="PlotableObjectSettings">Settings to be used by the plotable object.</param>
        /// <returns></returns>
        public Dictionary<FileVersion, List<FileVersion>> GetReferencedFiles(List<FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings)
        {
            // Delegates to the shared default handler and, unlike GetRelatedFiles, passes the
            // settings along.
            return DefaultRelatedFileVersionHandler.GetReferencedFiles(files, useRelatedDwf, settings);
        }

        /// <summary>
        /// Gets the type of the plot preview provider.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <returns></returns>
        public Type GetPlotPreviewProvider(Page page)
        {
            // Excel sheets use the default preview provider regardless of the page.
            return typeof(DefaultPlotPreviewProvider);
        }

        /// <summary>
        /// Gets the additional devices.
        /// </summary>
        /// <returns></returns>
        public List<string> GetExtraDevices()
        {
            // Returns null, not an empty list, so callers get no extra devices from this handler.
            return null;
        }

        /// <summary>
        /// Gets the plot styles.
        /// </summary>
        /// <returns></returns>
        public List<string> GetPlotStyles()
        {
            // Returns null as well; this handler offers no plot styles.
            return null;
        }

        #endregion       

        #region Private methods

        /// <summary>
        /// Creates Excel automation the first time it is read, so a handler that is never used
        /// never starts Excel.
        /// </summary>
        private Excel.Application App
        {
            get
            {
                // The instance is shared by every later call until Dispose clears the field.
                if (m_application == null)
                {
                    m_application = new Excel.ApplicationClass();
                }
                return m_application;
            }
        }

        /// <summary>
        /// Major version of the running Excel, read and cached on first access. It stays -1 if
        /// Excel has not been started or reports an empty version string.
        /// </summary>
        private int ApplicationVersion
        { 
            get
            {
                // With a version string such as "12.0", Version.Major gives 12, which DrawWater
                // compares with 12 to choose its formatting branch.
                if (m_appVersion == -1 && m_application != null && !StringUtils.IsNullOrEmpty(m_application.Version))
                {
                    Version version = new Version(m_application.Version);
                    m_appVersion = version.Major;
                }
                return m_appVersion;
            }
        }

        /// <summary>
        /// Works out one anchor point in sheet coordinates for each printed page and draws a
        /// watermark at every pair of top and left positions.
        /// </summary>
        private void AddWatermark(Excel.Worksheet worksheet, Page pageSetup)
        {
            List<double> horizontalLocations = new List<double>();
            List<double> verticalLocations = new List<double>();

            // Page dimensions are in points, the unit of Excel shape positions and margins.
            double pageHeight = 0.0; //The total height include the margins;
            double pageWidth = 0.0;

            double actualPageHeight = 0.0; //The real height or width that excluded margins and footer      
            double actualPageWidth = 0.0f;

            // Convert unit from inches to points.
            if (pageSetup.Setup.Orientation == PageSetup.SetupOrientation.Portrait || pageSetup.Setup.Orientation == PageSetup.SetupOrientation.Auto)
            {
                // The code treats Size as hundredths of an inch. A Letter size of 850 by 1100
                // becomes 8.5 by 11 inches, and at 72 points per inch that is 612 by 792 points.
                pageHeight = App.InchesToPoints(pageSetup.Size.Height / 100.0);
                pageWidth = App.InchesToPoints(pageSetup.Size.Width / 100.0);
            }
            else
            {
                // For landscape, width and height are swapped, so the 612 by 792 example becomes
                // 792 points tall and 612 wide.
                pageHeight = App.InchesToPoints(pageSetup.Size.Width / 100.0);
                pageWidth = App.InchesToPoints(pageSetup.Size.Height / 100.0);
            }


            // The printable height subtracts the top and bottom margins and both header and footer
            // margins. The width subtracts only the left and right margins.
            actualPageHeight = pageHeight - worksheet.PageSetup.TopMargin - worksheet.PageSetup.BottomMargin - worksheet.PageSetup.HeaderMargin - worksheet.PageSetup.FooterMargin;
            actualPageWidth = pageWidth - worksheet.PageSetup.LeftMargin - worksheet.PageSetup.RightMargin;

            // Added watermark from last column to calculate the width of the cell, because it the width is exactly the same as current column.
            worksheet.Activate();
            // The sheet is activated and a cell far out on the grid is selected before the page
            // break collections are read below.
            Excel.Range lastColumn = worksheet.Cells[65535, 255] as Excel.Range;
            lastColumn.Select();
            // The first column of pages is centred at half the printable width. Each vertical page
            // break adds another centre that far to the right of the break's left edge.
            horizontalLocations.Add(actualPageWidth / 2);
            foreach (Excel.VPageBreak breaker in worksheet.VPageBreaks)
            {
                // For a printable width of 540 and a break at 540, the horizontal anchors are 270
                // and 810.
                double x = (double)breaker.Location.Left;
                horizontalLocations.Add(x + actualPageWidth / 2);
            }

            // For a centred watermark, each row of pages gets its own vertical centre, computed
            // the same way as the horizontal ones.
            if (pageSetup.Watermark.Location == Watermark.WatermarkLocation.CenterOfPage)
            {
                // With a printable height of 700 and breaks at 700 and 1400, the centred anchors
                // are 350, 1050 and 1750.
                verticalLocations.Add(actualPageHeight / 2);
                foreach (Excel.HPageBreak breaker in worksheet.HPageBreaks)
                {
                    double y = (double)breaker.Location.Top;
                    verticalLocations.Add(y + actualPageHeight / 2);
                }
            }
            else
            {
                // Otherwise the anchors are the tops of the page breaks plus one more at the last
                // break's top plus a page height. The same breaks give 700, 1400 and 2100, and a
                // sheet with no breaks gives only 700.
                double actualTop = 0.0;
                foreach (Excel.HPageBreak breaker in worksheet.HPageBreaks)
                {
                    actualTop = (double)breaker.Location.Top;
                    verticalLocations.Add(actualTop);
                }
                verticalLocations.Add(actualTop + actualPageHeight);
            }

            // the a way to refresh the shapes;
            worksheet.Shapes.AddLine(0, 0, 0.1f, 0.1f).Delete();

            // One watermark shape is drawn for every combination, so two columns of pages by three
            // rows give six shapes.
            foreach (double top in verticalLocations)
            {
                foreach (double left in horizontalLocations)
                {
                    DrawWater(worksheet, pageSetup, top, left);
                }
            }
        }

        /// <summary>
        /// Get FormatSize from ExcelPaperSize then print from PageSetupDialog or PrintDialog
        /// </summary>
        /// <param name="paperSize">Excel PaperSize. </param>
        /// <returns>FormatSize</returns>
        private PaperSize GetFormatSize(Excel.XlPaperSize paperSize, string printerName)
        {
            // The Excel constant is first turned into a PaperKind, and that kind is looked up
            // among the printer's supported sizes.
            PaperKind paperKind = GetPaperKind(paperSize);
            List<PaperSize> sizes = PrinterUtil.GetSupportedPaperSizes(printerName);
            foreach (PaperSize size in sizes)
            {
                // A Custom kind never matches, even if the printer lists custom papers. Unmapped
                // Excel sizes therefore always end in the default paper.
                if (paperKind == size.PaperKind && paperKind != PaperKind.Custom)
                {
                    return size;
                }
            }

            // Falls back to the printer's default paper size when nothing matches.
            return PrinterUtil.GetDefaultPaperSize(printerName); 
        }

        /// <summary>
        /// Adds one text-effect shape with the watermark text and places it relative to the given
        /// anchor point.
        /// </summary>
        private void DrawWater(Excel.Worksheet worksheet, Page page, double top, double left)
        {
            // The watermark size is treated as thousandths of an inch: a size of 1000 is one inch,
            // or 72 points.
            double pointSize = App.InchesToPoints((int)page.Watermark.Size / 1000.0);
            Microsoft.Office.Interop.Excel.Shape water = worksheet.Shapes.AddTextEffect(
                Microsoft.Office.Core.MsoPresetTextEffect.msoTextEffect1,
                page.Watermark.Text, page.Watermark.Font, (float)pointSize, Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoFalse, 0, 0);

            // Excel versions 12 and later colour the text through TextFrame2. Earlier versions,
            // and a version that could not be read (-1), use the shape's Fill.
            if (ApplicationVersion >= 12) //Office 2007
            {
                // The text fill becomes solid in the watermark colour at half transparency, with
                // no outline and no shadow on the glyphs.
                water.TextFrame2.TextRange.Font.Fill.Solid();
                water.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToWin32(page.Watermark.Color);
                water.TextFrame2.TextRange.Font.Fill.Transparency = 0.5f;
                water.TextFrame2.TextRange.Font.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                water.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
            }
            else  // Office 2003
            {
                // The shape fill carries the colour and half transparency instead.
                water.Fill.Solid();
                water.Fill.ForeColor.RGB = System.Drawing.ColorTranslator.ToWin32(page.Watermark.Color);
                water.Fill.Transparency = 0.5f;
                water.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
            }
            // In both branches the shape's outline is hidden.
            water.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;

            // Locking the aspect ratio keeps the text proportions if the shape is later resized.
            water.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;            
            
            // For a centred watermark the anchor is the shape's centre. A shape 200 wide anchored
            // at left 306 gets Left 206.
            if (page.Watermark.Location == Watermark.WatermarkLocation.CenterOfPage)
            {
                water.Top = (float)top - (water.Height / 2);
                water.Left = (float)left - (water.Width / 2);
                if (page.Watermark.Orientation == Watermark.WatermarkOrientation.Diagonal)
                {
                    // Only centred, diagonal watermarks are rotated; any other orientation keeps
                    // the shape unrotated.
                    water.Rotation = 315;
                }
            }
            else
            {
                // For other locations the anchor is the page bottom computed in AddWatermark. The
                // shape is placed just below it and shifted 10 points further left than centred.
                water.Top = (float)top - 2;
                water.Left = (float)left - (water.Width / 2) - 10;
            }
        }

        /// <summary>
        /// Renders the stamp text into a temporary image file, puts it into one header or footer
        /// slot of the sheet, and then deletes the file.
        /// </summary>
        private void AddStamp(Excel.Worksheet worksheet, Page page)
        {
            
           // An empty result means there is nothing to stamp, so the sheet is left unchanged.
           string text = PrinterUtil.GetFormattedStamp(page);

            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            //convert inches to points and multiply fontsize by a constant(=5) -
            //by experiment this is the proportion(as compared to on-screen view) used to display the text
            string font = page.Stamp.Font;
            // The stamp size is treated as thousandths of an inch and turned into points before
            // the factor of five below is applied.
            float pointSize = (float)App.InchesToPoints(((int)page.Stamp.Size / 1000.0)); //convert to float
            // With a stamp size of 1000, pointSize is 72, so the font is created at 360 points.
            System.Drawing.Font stampfont = new System.Drawing.Font(font, pointSize * 5, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);

            System.Drawing.Color stampColor = page.Stamp.Color;   // stamp color from page

            //work out out how large an image file we need to accommodate the text
            System.Drawing.Bitmap dummy = new System.Drawing.Bitmap(10, 10);
            // The small bitmap exists only to get a Graphics object for measuring the string.
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(dummy);
            // The measured size decides the real bitmap's dimensions.
            System.Drawing.SizeF size = graph.MeasureString(text, stampfont);

            //create the actual image file we'll use:
            //an extra character width at each end is needed to stop cropping when centring the stamp in the printed page
            System.Drawing.Bitmap stampimage = new System.Drawing.Bitmap((int)size.Width + 2, (int)size.Height + 1);
            // The text is drawn at the origin in the stamp colour on an otherwise empty bitmap.
            graph = System.Drawing.Graphics.FromImage(stampimage);
            graph.DrawString(text, stampfont, new System.Drawing.SolidBrush(
                stampColor), 0, 0);

            if (page.Stamp.Orientation == Stamp.StampOrientation.Portrait)
            {
                // A Portrait stamp is rotated 270 degrees, so width and height swap and the text
                // reads bottom to top.
                stampimage.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
            }
            //scale image to increase resolution (to improve quality) then save to a temporary location
            stampimage.SetResolution(stampimage.HorizontalResolution * 5,
                stampimage.VerticalResolution * 5);
            // A new GUID makes the temporary file name unique for each stamp.
            string path = Path.GetTempPath();
            Guid myguid = Guid.NewGuid();
            string filename = path + myguid.ToString() + ".gif";
            // The file has to exist before it is assigned as a header or footer picture below.
            stampimage.Save(filename);
            graph.Dispose();


            // Each location sets the picture file and the "&G" header code, which tells Excel to
            // show that picture in the slot. A location outside these four leaves the page setup
            // unchanged.
            switch (page.Stamp.Location)
            {
                case Stamp.StampLocation.HeaderLeft:
                    worksheet.PageSetup.LeftHeaderPicture.Filename = filename;
                    worksheet.PageSetup.LeftHeader = "&G";
                    // Cropping runs after the picture is assigned, because ClipPicture reads the
                    // graphic's width or height.
                    ClipPicture(worksheet.PageSetup.LeftHeaderPicture, worksheet, page);
                    break;
                case Stamp.StampLocation.HeaderRight:
                    worksheet.PageSetup.RightHeaderPicture.Filename = filename;
                    worksheet.PageSetup.RightHeader = "&G";
                    ClipPicture(worksheet.PageSetup.RightHeaderPicture, worksheet, page);
                    break;
                case Stamp.StampLocation.FooterLeft:
                    worksheet.PageSetup.LeftFooterPicture.Filename = filename;
                    worksheet.PageSetup.LeftFooter = "&G";
                    ClipPicture(worksheet.PageSetup.LeftFooterPicture, worksheet, page);
                    break;
                case Stamp.StampLocation.FooterRight:
                    worksheet.PageSetup.RightFooterPicture.Filename = filename;
                    worksheet.PageSetup.RightFooter = "&G";
                    ClipPicture(worksheet.PageSetup.RightFooterPicture, worksheet, page);
                    break;
            }


            //tidy up
            System.IO.File.Delete(filename);
        }

        /// <summary>
        /// Crops the stamp picture when it is longer than the space available along its reading
        /// direction.
        /// </summary>
        private void ClipPicture(Excel.Graphic graphic, Excel.Worksheet worksheet, Page page)
        {
            // Both lengths are in points, the unit of InchesToPoints and of the margins.
            float actualLength = 0.0f;  // the width or height that excluded margins and footer
            float imageLength = 0.0f;

            // A Portrait stamp runs vertically, so it is measured against the page height minus
            // the header and footer margins.
            if (page.Stamp.Orientation == Stamp.StampOrientation.Portrait)
            {
                actualLength = (float)(
                    App.InchesToPoints(page.Size.Height / 100.0)
                    - worksheet.PageSetup.HeaderMargin - worksheet.PageSetup.FooterMargin);
                imageLength = graphic.Height;
            }
            else
            {
                // A landscape stamp runs horizontally and is measured against the page width minus
                // the left and right margins.
                actualLength = (float)
                    (App.InchesToPoints(page.Size.Width / 100.0)
                    - worksheet.PageSetup.LeftMargin - worksheet.PageSetup.RightMargin);
                imageLength = graphic.Width;
            }

            // don't crop the image if the image's length(or height) is small enough
            // or there's no enough space to show the image

            if (page.Stamp.Orientation == Stamp.StampOrientation.Landscape)
            {
                // Landscape stamps are cropped only in the right-hand slots. Left-hand slots are
                // never cropped, however long the picture is.
                if ((page.Stamp.Location == Stamp.StampLocation.HeaderRight
                    || page.Stamp.Location == Stamp.StampLocation.FooterRight)
                    && imageLength > actualLength)
                {
                    // The excess plus 25 points is cut from the right. An image 600 long in a
                    // space 540 long gets CropRight 85.
                    graphic.CropRight = imageLength - actualLength + 25;
                }
            }
            else if ((page.Stamp.Location == Stamp.StampLocation.HeaderLeft
                || page.Stamp.Location == Stamp.StampLocation.HeaderRight))
            {
                // Every non-landscape stamp is cropped from the top, and only in the header slots;
                // footer slots are left as they are.
                if (imageLength > actualLength)
                {
                    graphic.CropTop = imageLength - actualLength + 25;
                }
            }
        }

        /// <summary>
        /// Fills m_printerPorts from the registry on the first call and then returns the stored
        /// port for the given printer.
        /// </summary>
        private string GetPrinterPortsByPrinterName(string printer)
        {
            string printerPorts;

            try
            {
                if (m_printerPorts == null)
                {
                    // The table is built only once per handler. Printers added to the registry
                    // later are not seen until a new handler is created.
                    m_printerPorts = new Dictionary<string, string>();

                    RegistryKey printerPortKey = Registry.CurrentUser.OpenSubKey(@"SoftWare\Microsoft\Windows NT\CurrentVersion\PrinterPorts\");
                    if (printerPortKey == null)
                    {
                        // A missing key throws, leaves m_printerPorts as an empty dictionary, and
                        // the next call skips rebuilding it.
                        throw new Exception("Cann't find the key.");
                    }
                    string[] printerNames = printerPortKey.GetValueNames();

                    foreach (string printerName in printerNames)
                    {
                        // Each value is cut at its last colon, and then the part between the last
                        // comma and that colon is kept. The value "a,Port1:,15,45" is trimmed to
                        // "a,Port1:" and stores "Port1:".
                        string printerNameInfo = printerPortKey.GetValue(printerName) as string;
                        int i = printerNameInfo.LastIndexOf(':');
                        System.Diagnostics.Trace.Assert(i > -1);
                        printerNameInfo = printerNameInfo.Substring(0, i + 1);

                        int j = printerNameInfo.LastIndexOf(':');
                        i = printerNameInfo.LastIndexOf(',');
                        System.Diagnostics.Trace.Assert(i > -1 && j > i);

                        m_printerPorts[printerName] = printerNameInfo.Substring(i + 1, j - i);
                    }
                }
                // The dictionary indexer throws KeyNotFoundException when the printer has no
                // registry entry.
                printerPorts = m_printerPorts[printer];

            }
            catch (Exception ex)
            {
                // Every exception is passed on to the caller.
                throw ex;
            }
            return printerPorts;
        }

        /// <summary>
        /// Builds the string Excel accepts as ActivePrinter: the bare printer name, the keyword,
        /// then the port taken from m_printerPorts.
        /// </summary>
        private string AddPrinterPortInfo(string printerNameNoPort)
        {
            // After the keyword is known, the result comes straight from the cached keyword and
            // port table.
            if (!StringUtils.IsNullOrEmpty(m_portKeyWord))
            {
                return printerNameNoPort + " " + m_portKeyWord + " " + m_printerPorts[printerNameNoPort];
            }

            // The keyword is read from Excel's current ActivePrinter. The installed printer whose
            // name both occurs in it and equals the name with the port stripped gives the position
            // where that name ends.
            foreach (string printerName in PrinterUtil.InstalledPrinters)
            {
                int i = App.ActivePrinter.IndexOf(printerName);
                if (i > -1 && PrinterUtil.GetPrinterNameWithoutPort(App.ActivePrinter) == printerName)
                {
                    // If ActivePrinter is "P1 kw X:" and the printer is "P1", the rest is "kw X:",
                    // and the text before its first space, "kw", becomes the keyword.
                    string printerPortInfo = App.ActivePrinter.Substring(i + printerName.Length).Trim();

                    i = printerPortInfo.IndexOf(" ");
                    m_portKeyWord = printerPortInfo.Substring(0, i).Trim();
                    // The keyword from the active printer is combined with the requested device's
                    // own name and port.
                    return printerNameNoPort + " " + m_portKeyWord + " " + m_printerPorts[printerNameNoPort];
                }
            }
            // Returns empty when no installed printer matches Excel's active printer. Print
            // assigns that empty string to ActivePrinter unchanged.
            return String.Empty;
        }

        /// <summary>
        /// Gets the page paper size by PaperSize.
        /// </summary>
        /// <param name="paperSize"></param>
        /// <returns></returns>
        private PaperKind GetPaperKind(Excel.XlPaperSize paperSize)
        {
            // Maps each listed Excel paper constant to the PaperKind of the same paper. Any other
            // constant becomes Custom, which makes GetFormatSize use the printer's default paper.
            PaperKind paperKind;
            switch (paperSize)
            {
                case Excel.XlPaperSize.xlPaperLetter:
                    paperKind = PaperKind.Letter;
                    break;
                case Excel.XlPaperSize.xlPaperLetterSmall:
                    paperKind = PaperKind.LetterSmall;
                    break;
                case Excel.XlPaperSize.xlPaperNote:
                    paperKind = PaperKind.Note;
                    break;
                case Excel.XlPaperSize.xlPaperA3:
                    paperKind = PaperKind.A3;
                    break;
                case Excel.XlPaperSize.xlPaperA4:
                    paperKind = PaperKind.A4;
                    break;
                case Excel.XlPaperSize.xlPaperA4Small:
                    paperKind = PaperKind.A4Small;
                    break;
                case Excel.XlPaperSize.xlPaperA5:
                    paperKind = PaperKind.A5;
                    break;
                case Excel.XlPaperSize.xlPaperB4:
                    paperKind = PaperKind.B4;
                    break;
                case Excel.XlPaperSize.xlPaperB5:
                    paperKind = PaperKind.B5;
                    break;
                case Excel.XlPaperSize.xlPaperCsheet:
                    paperKind = PaperKind.CSheet;
                    break;
                case Excel.XlPaperSize.xlPaperDsheet:
                    paperKind = PaperKind.DSheet;
                    break;
                case Excel.XlPaperSize.xlPaper10x14:
                    paperKind = PaperKind.Standard10x14;
                    break;
                case Excel.XlPaperSize.xlPaper11x17:
                    paperKind = PaperKind.Standard11x17;
                    break;
                case Excel.XlPaperSize.xlPaperExecutive:
                    paperKind = PaperKind.Executive;
                    break;
                case Excel.XlPaperSize.xlPaperFolio:
                    paperKind = PaperKind.Folio;
                    break;
                case Excel.XlPaperSize.xlPaperLedger:
                    paperKind = PaperKind.Ledger;
                    break;
                case Excel.XlPaperSize.xlPaperLegal:
                    paperKind = PaperKind.Legal;
                    break;
                case Excel.XlPaperSize.xlPaperQuarto:
                    paperKind = PaperKind.Quarto;
                    break;
                case Excel.XlPaperSize.xlPaperStatement:
                    paperKind = PaperKind.Statement;
                    break;
                case Excel.XlPaperSize.xlPaperTabloid:
                    paperKind = PaperKind.Tabloid;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelope9:
                    paperKind = PaperKind.Number9Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelope10:
                    paperKind = PaperKind.Number10Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelope11:
                    paperKind = PaperKind.Number11Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelope12:
                    paperKind = PaperKind.Number12Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelope14:
                    paperKind = PaperKind.Number14Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeB4:
                    paperKind = PaperKind.B4Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeB5:
                    paperKind = PaperKind.B5Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeB6:
                    paperKind = PaperKind.B6Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeC3:
                    paperKind = PaperKind.C3Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeC4:
                    paperKind = PaperKind.C4Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeC5:
                    paperKind = PaperKind.C5Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeC6:
                    paperKind = PaperKind.C6Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeC65:
                    paperKind = PaperKind.C65Envelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeDL:
                    paperKind = PaperKind.DLEnvelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeItaly:
                    paperKind = PaperKind.ItalyEnvelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopeMonarch:
                    paperKind = PaperKind.MonarchEnvelope;
                    break;
                case Excel.XlPaperSize.xlPaperEnvelopePersonal:
                    paperKind = PaperKind.PersonalEnvelope;
                    break;
                case Excel.XlPaperSize.xlPaperFanfoldLegalGerman:
                    paperKind = PaperKind.GermanLegalFanfold;
                    break;
                case Excel.XlPaperSize.xlPaperFanfoldStdGerman:
                    paperKind = PaperKind.GermanStandardFanfold;
                    break;
                case Excel.XlPaperSize.xlPaperFanfoldUS:
                    paperKind = PaperKind.USStandardFanfold;
                    break;
                case Excel.XlPaperSize.xlPaperESheet:
                    paperKind = PaperKind.ESheet;
                    break;
                case Excel.XlPaperSize.xlPaperCustom:
                    paperKind = PaperKind.Custom;
                    break;
                default:
                    paperKind = PaperKind.Custom;
                    break;
            }
            return paperKind;
        }

        private Excel.XlPaperSize GetExcelPaperByPaperKind(PaperKind paperKind)
        {
            Excel.XlPaperSize paperSize;
            // The reverse mapping covers the same papers, so a listed kind round-trips through
            // GetPaperKind unchanged. Unlisted kinds become xlPaperCustom, which sends Print to
            // GetPaperRawKind.
            switch (paperKind)
            {
                case PaperKind.Letter:
                    paperSize = Excel.XlPaperSize.xlPaperLetter;
                    break;
                case PaperKind.LetterSmall:
                    paperSize = Excel.XlPaperSize.xlPaperLetterSmall;
                    break;
                case PaperKind.Note:
                    paperSize = Excel.XlPaperSize.xlPaperNote;
                    break;
                case PaperKind.A3:
                    paperSize = Excel.XlPaperSize.xlPaperA3;
                    break;
                case PaperKind.A4:
                    paperSize = Excel.XlPaperSize.xlPaperA4;
                    break;
                case PaperKind.A4Small:
                    paperSize = Excel.XlPaperSize.xlPaperA4Small;
                    break;
                case PaperKind.A5:
                    paperSize = Excel.XlPaperSize.xlPaperA5;
                    break;
                case PaperKind.B4:
                    paperSize = Excel.XlPaperSize.xlPaperB4;
                    break;
                case PaperKind.B5:
                    paperSize = Excel.XlPaperSize.xlPaperB5;
                    break;
                case PaperKind.CSheet:
                    paperSize = Excel.XlPaperSize.xlPaperCsheet;
                    break;
                case PaperKind.DSheet:
                    paperSize = Excel.XlPaperSize.xlPaperDsheet;
                    break;
                case PaperKind.Standard10x14:
                    paperSize = Excel.XlPaperSize.xlPaper10x14;
                    break;
                case PaperKind.Standard11x17:
                    paperSize = Excel.XlPaperSize.xlPaper11x17;
                    break;
                case PaperKind.Number9Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelope9;
                    break;
                case PaperKind.Number10Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelope10;
                    break;
                case PaperKind.Number11Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelope11;
                    break;
                case PaperKind.Number12Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelope12;
                    break;
                case PaperKind.Number14Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelope14;
                    break;
                case PaperKind.B4Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeB4;
                    break;
                case PaperKind.B5Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeB5;
                    break;
                case PaperKind.B6Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeB6;
                    break;
                case PaperKind.C3Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeC3;
                    break;
                case PaperKind.C4Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeC4;
                    break;
                case PaperKind.C5Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeC5;
                    break;
                case PaperKind.C6Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeC6;
                    break;
                case PaperKind.C65Envelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeC65;
                    break;
                case PaperKind.DLEnvelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeDL;
                    break;
                case PaperKind.ItalyEnvelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeItaly;
                    break;
                case PaperKind.MonarchEnvelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopeMonarch;
                    break;
                case PaperKind.PersonalEnvelope:
                    paperSize = Excel.XlPaperSize.xlPaperEnvelopePersonal;
                    break;
                case PaperKind.ESheet:
                    paperSize = Excel.XlPaperSize.xlPaperESheet;
                    break;
                case PaperKind.Executive:
                    paperSize = Excel.XlPaperSize.xlPaperExecutive;
                    break;
                case PaperKind.GermanLegalFanfold:
                    paperSize = Excel.XlPaperSize.xlPaperFanfoldLegalGerman;
                    break;
                case PaperKind.GermanStandardFanfold:
                    paperSize = Excel.XlPaperSize.xlPaperFanfoldStdGerman;
                    break;
                case PaperKind.USStandardFanfold:
                    paperSize = Excel.XlPaperSize.xlPaperFanfoldUS;
                    break;
                case PaperKind.Folio:
                    paperSize = Excel.XlPaperSize.xlPaperFolio;
                    break;
                case PaperKind.Legal:
                    paperSize = Excel.XlPaperSize.xlPaperLegal;
                    break;
                case PaperKind.Ledger:
                    paperSize = Excel.XlPaperSize.xlPaperLedger;
                    break;
                case PaperKind.Quarto:
                    paperSize = Excel.XlPaperSize.xlPaperQuarto;
                    break;
                case PaperKind.Statement:
                    paperSize = Excel.XlPaperSize.xlPaperStatement;
                    break;
                case PaperKind.Tabloid:
                    paperSize = Excel.XlPaperSize.xlPaperTabloid;
                    break;
                case PaperKind.Custom:
                    paperSize = Excel.XlPaperSize.xlPaperCustom;
                    break;
                default:
                    paperSize = Excel.XlPaperSize.xlPaperCustom;
                    break;
            }
            return paperSize;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Quits the excel application used by the <see cref="ExcelPrintHandler"/>.
        /// </summary>
        public void Dispose()
        {
            // Quits Excel only if it was started, and clears the field so a later call to App
            // starts a fresh instance.
            if (m_application != null)
            {
                m_application.Quit();
                m_application = null;
            }
        }

        #endregion

        /// <summary>
        /// Finds the printer driver's numeric paper ID for the page's size on page.Device, for
        /// papers that have no Excel constant.
        /// </summary>
        private int GetPaperRawKind(Page page)
        {
            PrintUtil.PrintInfo info = new PrintUtil.PrintInfo();

            // First resolves the paper name that the device offers for this size, then searches
            // the driver's paper list for that name.
            string paperName = PrinterUtil.GetPrinterCompatiblePaperSize(page.Device, page.Size, null).PaperName;

            foreach (PrintUtil.Printer printer in info.printers())
            {
                // Printer names and paper names are both compared without regard to case. The
                // first matching paper ends the search.
                if (String.Compare(printer.name(), page.Device, true) == 0)
                {
                    foreach (PrintUtil.Paper paper in printer.papers())
                    {

                        if (String.Compare(paper.ToString(), paperName, true) == 0)
                        {
                            return paper.paperNum();
                        }
                    }
                }
            }

            // Returns -1 when the device or the paper name is not found.
            return -1;
        }
    }
}
