/*
 * Prints PowerPoint presentations for batch plotting by driving a PowerPoint instance through COM
 * interop. The instance is created lazily by the App property, then shared by Pages and Print
 * until Dispose quits it. Pages opens a file and turns its printer, orientation, colour and fit
 * settings into a single Page. Print reopens the file named by a Page, applies that Page's
 * settings, and draws watermark and stamp shapes on every slide. It then prints and closes the
 * presentation; the code never saves it.
 */
using Microsoft.Office.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Connectivity.Common;
using Connectivity.Common.BatchPlot;
using Connectivity.Request.Document;
using Connectivity.Explorer.BatchPlot;
using Microsoft.Office.Interop.PowerPoint;
using PageSetup = Connectivity.Common.BatchPlot.PageSetup;


namespace Connectivity.Explorer.ExtensionHandler.Office
{
    /// <summary>
    /// Summary description for PowerPointPrintHandler.
    /// </summary>
    public class PowerPointPrintHandler : IPrintHandler, IDisposable
    {
        public const String PPT_EXTENSION = ".ppt";

        /// <summary>
        /// Shared PowerPoint instance; stays null until App first runs and is reset to null by
        /// Dispose.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application m_application = null;
        /// <summary>
        /// Major version of the running PowerPoint, or -1 when App has not run or the version
        /// string was empty; AddWatermark and AddStamp use the older-version branches unless this
        /// is at least 12.
        /// </summary>
        private int m_appVersion = -1;
        #region IPrintHandler Members

        /// <summary>
        /// Quits the shared instance and clears the field, so a later use of App starts a new
        /// PowerPoint rather than reusing the closed one.
        /// </summary>
        public void Dispose()
        {
            if (m_application != null)
            {
                m_application.Quit();
                m_application = null;
            }
        }

        public void Print(Page page)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = null;

            try
            {
                // Alerts are turned off so that opening the file shows no prompts.
                App.DisplayAlerts = PpAlertLevel.ppAlertsNone;
                pptPresentation = (Microsoft.Office.Interop.PowerPoint.Presentation)App.Presentations.OpenOld(page.File.FullName, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                // The printer is set on this presentation's print options, so it applies only to
                // this print run.
                pptPresentation.PrintOptions.ActivePrinter = page.Device;

                // PORTRAIT and REV_PORTRAIT both map to vertical slides; any other orientation
                // value leaves the presentation's own orientation unchanged.
                switch (page.Setup.Orientation)
                {
                    case PageSetup.SetupOrientation.PORTRAIT:
                    case PageSetup.SetupOrientation.REV_PORTRAIT:
                        pptPresentation.PageSetup.SlideOrientation = Microsoft.Office.Core.MsoOrientation.msoOrientationVertical;
                        break;
                    case PageSetup.SetupOrientation.LANDSCAPE:
                        pptPresentation.PageSetup.SlideOrientation = Microsoft.Office.Core.MsoOrientation.msoOrientationHorizontal;
                        break;
                }
                // BLACK_WHITE maps to black-and-white and both colour values map to colour; any
                // other value keeps the presentation's setting.
                switch (page.Setup.Color)
                {
                    case PageSetup.SetupColor.BLACK_WHITE:
                        pptPresentation.PrintOptions.PrintColorType = PpPrintColorType.ppPrintBlackAndWhite;
                        break;
                    case PageSetup.SetupColor.PLOTOPTION_COLOR:
                    case PageSetup.SetupColor.COLOR:
                        pptPresentation.PrintOptions.PrintColorType = PpPrintColorType.ppPrintColor;
                        break;
                }
                if (page.Setup.Scale == PageSetup.SetupScale.FIT_TO_PAPER)
                {
                    pptPresentation.PrintOptions.FitToPage = MsoTriState.msoTrue;
                }
                else
                {
                    pptPresentation.PrintOptions.FitToPage = MsoTriState.msoFalse;
                }

                bool anyWatermark = false;
                bool anyStamp = false;

                // The stamp counts as present only if its formatted text is non-empty, so an
                // enabled stamp that yields no text draws nothing.
                string stampText = PrinterUtil.GetFormattedStamp(page);

                if (page.Watermark != null && page.Watermark.Enabled && !StringUtils.IsNullOrEmpty(page.Watermark.Text))
                {
                    anyWatermark = true;
                }
                if (page.Stamp != null && page.Stamp.Enabled && !StringUtils.IsNullOrEmpty(stampText))
                {
                    anyStamp = true;
                }
                if (anyStamp || anyWatermark)
                {
                    // Scales the stamp size by 72/1000 to get points; a Size of 250 gives 250 /
                    // 1000 * 72 = 18 points.
                    float sizeInPoints = anyStamp ? (int)page.Stamp.Size / 1000.0f * 72.0f : 0;
                    float slideHeight = pptPresentation.PageSetup.SlideHeight;
                    float slideWidth = pptPresentation.PageSetup.SlideWidth;

                    if (anyStamp)
                    {
                        // AddStamp sets no font, size or colour on its label, so these
                        // slide-master text style settings are the only place the stamp's look is
                        // applied; they are set before any label is added.
                        pptPresentation.SlideMaster.TextStyles[PpTextStyleType.ppDefaultStyle].Levels[1].Font.Name = page.Stamp.Font;
                        pptPresentation.SlideMaster.TextStyles[PpTextStyleType.ppDefaultStyle].Levels[1].Font.Size = sizeInPoints + 1;
                        pptPresentation.SlideMaster.TextStyles[PpTextStyleType.ppDefaultStyle].Levels[1].Font.Color.RGB = ColorTranslator.ToWin32(page.Stamp.Color);
                    }

                    // The slide size is read once before the loop and passed to both helpers,
                    // which place shapes relative to it.
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in pptPresentation.Slides)
                    {
                        if (anyWatermark)
                        {
                            AddWatermark(slide, page.Watermark, slideWidth, slideHeight);
                        }
                        if (anyStamp)
                        {
                            AddStamp(slide, page.Stamp, stampText, slideHeight, slideWidth);
                        }
                    }
                }

                // Printing runs in the foreground so that PrintOut finishes before the finally
                // block closes the presentation.
                pptPresentation.PrintOptions.PrintInBackground = MsoTriState.msoFalse;
                // Prints every slide from 1 to the slide count, with the Page's copy count and
                // collation turned on.
                pptPresentation.PrintOut(1, pptPresentation.Slides.Count, null, page.Copies, MsoTriState.msoTrue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (pptPresentation != null)
                {
                    // Runs on success and on failure, so the presentation opened above is never
                    // left open in the shared instance.
                    pptPresentation.Close();
                }
            }
        }


        /// <summary>
        /// Reports the capabilities this handler honours; every capability not listed returns
        /// false.
        /// </summary>
        public bool Supports(PrintHandlerCapabilities cap)
        {
            switch (cap)
            {
                case PrintHandlerCapabilities.MULTI_COPIES:
                case PrintHandlerCapabilities.SCALE_TO_PAPER:
                case PrintHandlerCapabilities.ORIENTATION:
                case PrintHandlerCapabilities.COLOR:
                case PrintHandlerCapabilities.STAMP:
                case PrintHandlerCapabilities.STAMP_FONT:
                case PrintHandlerCapabilities.WATERMARK_FONT:
                case PrintHandlerCapabilities.WATERMARK:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns one Page for the whole presentation, holding the settings it currently has.
        /// </summary>
        public List<Page> Pages(FileInfo fi)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = null;
            try
            {
                List<Page> files = new List<Page>();

                App.DisplayAlerts = PpAlertLevel.ppAlertsNone;
                pptPresentation = (Microsoft.Office.Interop.PowerPoint.Presentation)App.Presentations.OpenOld(fi.FullName, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);


                Page p = new Page(fi, DefaultPrintHandler.NO_NAME_SHEET);
                // Keeps the presentation's saved printer only if it is installed on this machine,
                // and otherwise falls back to the default printer.
                if (PrinterUtil.IsPrinterInstalled(pptPresentation.PrintOptions.ActivePrinter))
                {
                    p.Device = pptPresentation.PrintOptions.ActivePrinter;
                }
                else
                {
                    p.Device = PrinterUtil.DefaultPrinter;
                }
                switch (pptPresentation.PageSetup.SlideOrientation)
                {
                    // A mixed orientation is reported as LANDSCAPE, the same as horizontal.
                    case Microsoft.Office.Core.MsoOrientation.msoOrientationMixed:
                    case Microsoft.Office.Core.MsoOrientation.msoOrientationHorizontal:
                        p.Setup.Orientation = PageSetup.SetupOrientation.LANDSCAPE;
                        break;
                    case Microsoft.Office.Core.MsoOrientation.msoOrientationVertical:
                        p.Setup.Orientation = PageSetup.SetupOrientation.PORTRAIT;
                        break;
                }
                switch (pptPresentation.PrintOptions.PrintColorType)
                {
                    case Microsoft.Office.Interop.PowerPoint.PpPrintColorType.ppPrintColor:
                        p.Setup.Color = PageSetup.SetupColor.COLOR;
                        break;
                    case Microsoft.Office.Interop.PowerPoint.PpPrintColorType.ppPrintBlackAndWhite:
                        p.Setup.Color = PageSetup.SetupColor.BLACK_WHITE;
                        break;
                    // Pure black-and-white is folded into BLACK_WHITE, so Print later applies the
                    // ordinary black-and-white type for it.
                    case Microsoft.Office.Interop.PowerPoint.PpPrintColorType.ppPrintPureBlackAndWhite:
                        p.Setup.Color = PageSetup.SetupColor.BLACK_WHITE;
                        break;
                }
                // -1 is the value of msoTrue, so this branch means the presentation is set to fit
                // slides to the page.
                if ((int)pptPresentation.PrintOptions.FitToPage == -1)
                {
                    p.Setup.Scale = PageSetup.SetupScale.FIT_TO_PAPER;
                }
                else
                {
                    p.Setup.Scale = PageSetup.SetupScale.ACTUAL_SIZE;
                }

                files.Add(p);
                return files;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (pptPresentation != null)
                {
                    pptPresentation.Close();
                }
            }
        }

        public Dictionary<Services.Document.FileVersion, System.Collections.Generic.List<Services.Document.FileVersion>> GetRelatedFiles(System.Collections.Generic.List<Services.Document.FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings)
        {
            // The settings argument is not passed on here, unlike in GetReferencedFiles.
            return DefaultRelatedFileVersionHandler.GetRelatedFiles(files, useRelatedDwf);
        }

        public Dictionary<Connectivity.Services.Document.FileVersion, System.Collections.Generic.List<Connectivity.Services.Document.FileVersion>> GetReferencedFiles(System.Collections.Generic.List<Connectivity.Services.Document.FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings)
        {
            return DefaultRelatedFileVersionHandler.GetReferencedFiles(files, useRelatedDwf, settings);
        }

        public Type GetPlotPreviewProvider(Page page)
        {
            return typeof(DefaultPlotPreviewProvider);
        }


        #endregion

        /// <summary>
        /// Starts PowerPoint on first access and records its major version; a version "16.0" gives
        /// m_appVersion 16.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application App
        {
            get
            {
                if (m_application == null)
                {
                    m_application = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
                    if (m_application != null && m_application.Version != null && m_application.Version != String.Empty)
                    {
                        Version v = new Version(m_application.Version);
                        m_appVersion = v.Major;
                    }
                }
                return m_application;
            }
        }

        #region IPrintHandler Members

        /// <summary>
        /// Returns null rather than an empty list, so callers must check for null.
        /// </summary>
        public System.Collections.Generic.List<string> GetExtraDevices()
        {
            return null;
        }

        #endregion

        #region IPrintHandler Members


        /// <summary>
        /// Also returns null rather than an empty list.
        /// </summary>
        public System.Collections.Generic.List<string> GetPlotStyles()
        {
            return null;
        }

        #endregion

        #region Helpres

        /// <summary>
        /// Adds a text-effect watermark at the slide origin, colours it, sends it to the back and
        /// then positions it; the size uses the same 72/1000 scaling as the stamp.
        /// </summary>
        private void AddWatermark(Slide slide, Watermark watermark, float slideWidth, float slideHeight)
        {
            float sizeInPoints = (int)watermark.Size / 1000.0f * 72.0f;
            Shape wm = slide.Shapes.AddTextEffect(MsoPresetTextEffect.msoTextEffect1, watermark.Text, watermark.Font, sizeInPoints, MsoTriState.msoFalse, MsoTriState.msoFalse, 0, 0);

            // At version 12 and above the colour goes on the text fill, with opaque text, a fully
            // transparent shape fill and no text outline or shadow; at older versions the shape
            // fill itself is coloured at 50 percent transparency.
            if (m_appVersion >= 12)
            {
                wm.TextFrame2.TextRange.Font.Fill.Solid();
                wm.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorTranslator.ToWin32(watermark.Color);
                wm.TextFrame2.TextRange.Font.Fill.Transparency = 0;
                wm.Fill.Transparency = 1;
                wm.TextFrame2.TextRange.Font.Line.Visible = MsoTriState.msoFalse;
                wm.TextFrame2.TextRange.Font.Shadow.Visible = MsoTriState.msoFalse;
            }
            else
            {
                wm.Fill.Solid();
                wm.Fill.ForeColor.RGB = ColorTranslator.ToWin32(watermark.Color);
                wm.Fill.Transparency = 0.5f;
                wm.Fill.Visible = MsoTriState.msoTrue;
            }
            wm.Line.Visible = MsoTriState.msoFalse;
            wm.ZOrder(MsoZOrderCmd.msoSendToBack);
            // The aspect ratio is locked after sizing, so later changes keep the text's
            // proportions.
            wm.LockAspectRatio = MsoTriState.msoTrue;

            if (watermark.Location == Watermark.WatermarkLocation.CENTER)
            {
                // Centring uses the shape's own measured size; on a 720 by 540 slide with a 300 by
                // 60 watermark, Top = 240 and Left = 210.
                wm.Top = (slideHeight - wm.Height) / 2;
                wm.Left = (slideWidth - wm.Width) / 2;
                // Diagonal rotation is only applied in the centre case; the other location ignores
                // Orientation.
                if (watermark.Orientation == Watermark.WatermarkOrientation.DIAGONAL)
                {
                    wm.Rotation = 315;
                }
            }
            else
            {
                // Otherwise the watermark is centred horizontally and sits 10 points above the
                // bottom edge.
                wm.Top = slideHeight - wm.Height - 10;
                wm.Left = (slideWidth - wm.Width) / 2;
            }
        }

        /// <summary>
        /// Places a one-line label at the slide origin, measures its text and then moves it to the
        /// requested corner; vertical stamps are rotated by 270 degrees.
        /// </summary>
        private void AddStamp(Slide slide, Stamp stamp, string stampText, float slideHeight, float slideWidth)
        {
            // Starts at 1 by 1 with zero margins and no word wrap, so the text bounds measured
            // below match the text itself.
            Shape stampObj = slide.Shapes.AddLabel(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 1, 1);

            stampObj.TextFrame.MarginLeft = 0;
            stampObj.TextFrame.MarginRight = 0;
            stampObj.TextFrame.MarginTop = 0;
            stampObj.TextFrame.MarginBottom = 0;
            stampObj.TextFrame.TextRange.Text = stampText;
            stampObj.TextFrame.WordWrap = MsoTriState.msoFalse;
            stampObj.ZOrder(MsoZOrderCmd.msoSendBehindText);
            float width = stampObj.TextFrame.TextRange.BoundWidth;
            float height = stampObj.TextFrame.TextRange.BoundHeight;
            if (stamp.Orientation == Stamp.StampOrientation.HOR)
            {
                // Top locations keep Top at 0; only bottom locations move the label to the bottom
                // edge.
                if (stamp.Location == Stamp.StampLocation.BOTTOM || stamp.Location == Stamp.StampLocation.BOTRIGHT)
                {
                    stampObj.Top = slideHeight - height;
                }
                // A right location is applied only when the text is narrower than the slide; wider
                // text stays left-aligned at 0.
                if ((stamp.Location == Stamp.StampLocation.BOTRIGHT || stamp.Location == Stamp.StampLocation.TOPRIGHT) && (width < slideWidth))
                {
                    stampObj.Left = slideWidth - width;
                    stampObj.TextFrame.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignRight;
                }
            }
            else
            {
                // The rotation is applied to a duplicate as a ShapeRange, and the original label
                // is deleted so each slide keeps a single stamp.
                ShapeRange sr = stampObj.Duplicate();
                stampObj.Delete();

                sr.IncrementRotation(270);
                if (m_appVersion >= 12)
                {
                    // At version 12 and above, the rotated range is first shifted back by half the
                    // width plus half the height; with width 200 and height 20 both Left and Top
                    // move by -110.
                    sr.IncrementLeft(-width / 2 - height / 2);
                    sr.IncrementTop(-width / 2 - height / 2);
                }

                // Bottom locations, and text too long to fit within 20 points of the slide height,
                // move the stamp down by slideHeight - 20; otherwise it moves down by its own
                // width.
                if (stamp.Location == Stamp.StampLocation.BOTRIGHT || stamp.Location == Stamp.StampLocation.BOTTOM || width > slideHeight - 20)
                {
                    sr.IncrementTop(slideHeight - 20);
                }
                else
                {
                    sr.IncrementTop(width);
                }
                if (stamp.Location == Stamp.StampLocation.TOPRIGHT || stamp.Location == Stamp.StampLocation.BOTRIGHT)
                {
                    // Right locations shift by the slide width minus the rotated stamp's thickness
                    // and a 20-point margin.
                    sr.IncrementLeft(slideWidth - height - 20);
                }
            }
        }
        #endregion
    }
}
