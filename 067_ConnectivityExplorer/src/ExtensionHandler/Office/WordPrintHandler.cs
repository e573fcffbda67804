using System;
using System.Collections.Generic;
using System.IO;
using Connectivity.Common.BatchPlot;
using Connectivity.Explorer.BatchPlot;
using Connectivity.Services.Document;
using Word = Microsoft.Office.Interop.Word;

namespace Connectivity.Explorer.ExtensionHandler.Office
{
    /// <summary>
    /// Prints Word documents through Word's automation objects, as one page per document.
    /// </summary>
    public class WordPrintHandler : IPrintHandler, IDisposable
    {
        /// <summary>
        /// Created on first use through App and shared by Print and Pages until Dispose quits it.
        /// </summary>
        private Word.Application m_application = null;

        #region IPrintHandler Members

        /// <summary>
        /// Quits Word. A later call to Print or Pages starts a new instance through App.
        /// </summary>
        public void Dispose()
        {
            if (m_application != null)
            {
                m_application.Quit(Word.WdSaveOptions.wdDoNotSaveChanges);
                m_application = null;
            }
        }

        /// <summary>
        /// Applies the page's printer and orientation to the document, then prints it. The document
        /// is opened read-only and closed without saving, so the file is not changed.
        /// </summary>
        public void Print(Page page)
        {
            Word.Document document = null;
            try
            {
                App.DisplayAlerts = Word.WdAlertLevel.wdAlertsNone;
                document = App.Documents.Open(page.File.FullName, false, true);
                App.ActivePrinter = page.Device;

                // Automatic orientation leaves the document's own setting.
                switch (page.Setup.Orientation)
                {
                    case PageSetup.SetupOrientation.PORTRAIT:
                    case PageSetup.SetupOrientation.REV_PORTRAIT:
                        document.PageSetup.Orientation = Word.WdOrientation.wdOrientPortrait;
                        break;
                    case PageSetup.SetupOrientation.LANDSCAPE:
                        document.PageSetup.Orientation = Word.WdOrientation.wdOrientLandscape;
                        break;
                }

                // Printed in the foreground, so the document is spooled before it is closed.
                document.PrintOut(false, page.Copies);
            }
            finally
            {
                if (document != null)
                {
                    document.Close(Word.WdSaveOptions.wdDoNotSaveChanges);
                }
            }
        }

        public bool Supports(PrintHandlerCapabilities cap)
        {
            switch (cap)
            {
                case PrintHandlerCapabilities.MULTI_COPIES:
                case PrintHandlerCapabilities.ORIENTATION:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns a single Page for the whole document, with Word's printer when it is installed
        /// here and the document's orientation.
        /// </summary>
        public List<Page> Pages(FileInfo fi)
        {
            Word.Document document = null;
            try
            {
                App.DisplayAlerts = Word.WdAlertLevel.wdAlertsNone;
                document = App.Documents.Open(fi.FullName, false, true);

                Page p = new Page(fi, DefaultPrintHandler.NO_NAME_SHEET);
                if (PrinterUtil.IsPrinterInstalled(App.ActivePrinter))
                {
                    p.Device = App.ActivePrinter;
                }
                else
                {
                    p.Device = PrinterUtil.DefaultPrinter;
                }
                if (document.PageSetup.Orientation == Word.WdOrientation.wdOrientLandscape)
                {
                    p.Setup.Orientation = PageSetup.SetupOrientation.LANDSCAPE;
                }
                else
                {
                    p.Setup.Orientation = PageSetup.SetupOrientation.PORTRAIT;
                }

                return new List<Page> { p };
            }
            finally
            {
                if (document != null)
                {
                    document.Close(Word.WdSaveOptions.wdDoNotSaveChanges);
                }
            }
        }

        public Dictionary<FileVersion, List<FileVersion>> GetRelatedFiles(List<FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings)
        {
            return DefaultRelatedFileVersionHandler.GetRelatedFiles(files, useRelatedDwf);
        }

        public Dictionary<FileVersion, List<FileVersion>> GetReferencedFiles(List<FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings)
        {
            return DefaultRelatedFileVersionHandler.GetReferencedFiles(files, useRelatedDwf, settings);
        }

        public Type GetPlotPreviewProvider(Page page)
        {
            return typeof(DefaultPlotPreviewProvider);
        }

        public List<string> GetExtraDevices()
        {
            return null;
        }

        public List<string> GetPlotStyles()
        {
            return null;
        }

        #endregion

        private Word.Application App
        {
            get
            {
                if (m_application == null)
                {
                    m_application = new Word.ApplicationClass();
                }
                return m_application;
            }
        }
    }
}
