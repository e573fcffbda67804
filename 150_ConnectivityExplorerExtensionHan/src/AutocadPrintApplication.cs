/*
 * Plots drawing files through a hidden AutoCAD instance that it drives over COM. The App property
 * starts AutoCAD lazily on the explorer form's thread. While it starts, any LaunchPad.arx line is
 * removed from the Mechanical desktop.rx file, and the original text is written back afterwards.
 * Startup also saves several system variables and then overrides them. Print opens a file
 * read-only, finds the layout for the requested sheet, sets device, paper, orientation, scale and
 * plot style, plots it, and removes any temporary watermarked copy. CleanUp restores the saved
 * variables and quits AutoCAD, after which the next access to App starts a fresh instance.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using Connectivity.Common;
using Connectivity.Common.BatchPlot;
using Connectivity.Explorer.Framework;

using ResourceUtil = Connectivity.Explorer.ExtensionHandlerAutocad.Utilities;

#endregion

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    /// <summary>
    /// Holds at most one AutoCAD instance at a time, from the first read of App until CleanUp.
    /// </summary>
    internal class AutocadPrintApplication : IAutocadPrintApplication 
    {
        /// <summary>
        /// AutoCAD system variable names. GetVariables saves their values, SetVariables overrides
        /// them and RollbackVariables writes the saved values back.
        /// </summary>
        private const string CMDDIA = "CMDDIA";
        private const string EXPERT = "EXPERT";
        private const string FILEDIA = "FILEDIA";
        private const string SSLOCATE = "SSLOCATE";
        private const string PROXYNOTICE = "PROXYNOTICE";
        private const string PROXYWEBSEARCH = "PROXYWEBSEARCH";
        private const string BACKGROUNDPLOT = "BACKGROUNDPLOT";

        /// <summary>
        /// Null until CreateApplication runs, and null again once CleanUpApplication has quit
        /// AutoCAD.
        /// </summary>
        private AcadApplicationClass m_acadAppClass;
        private IAcadApplication m_acadApp;
        /// <summary>
        /// Passed wherever a COM method takes an optional argument that is left unspecified.
        /// </summary>
        private object m_missingValue = Type.Missing;
        /// <summary>
        /// Original variable values, keyed by the constants above. Add throws on a duplicate key,
        /// so this map must be empty before CreateApplication runs; CleanUpApplication clears it.
        /// </summary>
        private Dictionary<string, object> m_systemVariable = new Dictionary<string, object>();

        #region Constructor(s)

        public AutocadPrintApplication()
        {
        }

        #endregion

        #region Class Property Defintions

        /// <summary>
        /// Starts AutoCAD on first read. Any failure along the way surfaces as an Exception
        /// carrying the localized "ApplicationError" text, which IsInstalled turns into false.
        /// </summary>
        private IAcadApplication App
        {
            get
            {
                if (m_acadApp == null)
                {
                    // Set once a LaunchPad.arx line has been removed from the file; the finally
                    // block then writes readSource back.
                    bool unnlock = false;
                    string readSource = string.Empty;
                    string desktopPath = string.Empty;

                    try
                    {                        
                        // supportPath is the executable's folder including its trailing backslash,
                        // so the file read is the Acadm\desktop.rx under that folder. If the path
                        // has no backslash, LastIndexOf gives -1 + 1 = 0 and the relative path is
                        // used.
                        string appPath = ApplicationLocations.GetAutoCADMechanicalPath();

                        if (!StringUtils.IsNullOrEmpty(appPath))
                        {
                            string supportPath = appPath.Substring(0, appPath.LastIndexOf(@"\") + 1);

                            desktopPath = supportPath + @"Acadm\desktop.rx";

                            if (File.Exists(desktopPath))
                            {
                                string writesource = string.Empty;

                                using (StreamReader read = new StreamReader(desktopPath))
                                {
                                    string line;
                                    while ((line = read.ReadLine()) != null)
                                    {
                                        // The match ignores case and surrounding spaces, so "
                                        // launchpad.ARX " is also dropped. Every matching line is
                                        // left out of writesource, while readSource keeps every
                                        // line so the file can be restored.
                                        if (string.Compare(line.Trim(), "LaunchPad.arx", true) != 0)
                                        {
                                            writesource = writesource + line + Environment.NewLine;
                                        }
                                        else
                                        {
                                            unnlock = true;
                                        }

                                        readSource = readSource + line + Environment.NewLine;
                                    }
                                }

                                // The file is rewritten only when a matching line was found;
                                // otherwise it is left untouched.
                                if (unnlock)
                                {
                                    using (StreamWriter write = new StreamWriter(desktopPath, false))
                                    {
                                        write.Write(writesource);
                                    }
                                }
                            }
                        }

                        // Invoke is synchronous, so AutoCAD has finished starting, or has failed,
                        // before the finally block restores desktop.rx.
                        if (ExplorerApp.Application.ExplorerForm.InvokeRequired)
                        {
                            ExplorerApp.Application.ExplorerForm.Invoke(new MethodInvoker(delegate
                            {
                                CreateApplication();
                            }));
                        }
                        else
                        {
                            CreateApplication();
                        }
                    }
                    catch (Exception)
                    {
                        // The original exception is replaced, so its details do not reach the
                        // caller.
                        throw new Exception(ResourceUtil.GetString("ApplicationError"));
                    }
                    finally
                    {
                        // Runs on success and on failure alike. It writes back the lines as read,
                        // each followed by Environment.NewLine.
                        if (unnlock)
                        {
                            using (StreamWriter write = new StreamWriter(desktopPath, false))
                            {
                                write.Write(readSource);
                            }
                        }
                    }
                }

                return m_acadApp;
            }
        }

        /// <summary>
        /// Device names ending in .pc3 (any case) from the active layout. They are cached in the
        /// static DwgPrintUtil.ExtraDevices, so only the first read queries AutoCAD, and later
        /// reads, even from other instances, return that same list. The result is an empty list
        /// when AutoCAD returns no names.
        /// </summary>
        private List<string> ExtraDevices
        {
            get
            {
                if (DwgPrintUtil.ExtraDevices == null)
                {
                    // Device info is refreshed before the names are read, so the first read sees
                    // the devices as they are now.
                    App.ActiveDocument.ActiveLayout.RefreshPlotDeviceInfo();
                    DwgPrintUtil.ExtraDevices = new List<string>();
                    string[] deviceList = (string[])App.ActiveDocument.ActiveLayout.GetPlotDeviceNames();

                    if (deviceList != null)
                    {
                        foreach (string device in deviceList)
                        {
                            if (device.ToLower().EndsWith(".pc3"))
                            {
                                DwgPrintUtil.ExtraDevices.Add(device);
                            }
                        }
                    }
                }

                return DwgPrintUtil.ExtraDevices;
            }
        }

        /// <summary>
        /// Same caching scheme as ExtraDevices, but keeps style table names ending in .ctb and
        /// stores them in DwgPrintUtil.PlotStyles.
        /// </summary>
        private List<string> PlotStyles
        {
            get
            {
                if (DwgPrintUtil.PlotStyles == null)
                {
                    App.ActiveDocument.ActiveLayout.RefreshPlotDeviceInfo();
                    DwgPrintUtil.PlotStyles = new List<string>();
                    string[] styleList = (string[])App.ActiveDocument.ActiveLayout.GetPlotStyleTableNames();

                    if (styleList != null)
                    {
                        foreach (string style in styleList)
                        {
                            if (style.ToLower().EndsWith(".ctb"))
                            {
                                DwgPrintUtil.PlotStyles.Add(style);
                            }
                        }
                    }
                }

                return DwgPrintUtil.PlotStyles;
            }
        }

        #endregion

        #region IAutocadPrintApplication Members

        /// <summary>
        /// Reading App starts AutoCAD as a side effect. Any exception, including AutoCAD not being
        /// present, gives false.
        /// </summary>
        public bool IsInstalled()
        {
            try
            {
                if (App != null)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Plots one sheet of setup.File, or of a stamped copy, to setup.Device with the page
        /// settings in setup.
        /// </summary>
        public void Print(Page setup)
        {            
            FileInfo fullPath = setup.File;

            // Watermarks and stamps are applied to a separate file. The finally block deletes that
            // file whenever its path differs from setup.File.
            if (setup.Watermark.Enabled || setup.Stamp.Enabled)
                fullPath = DwgPrintUtil.ApplyPlotSettings(setup);

            AcadDocument document = null;

            try
            {           
                // Clears read-only and any other attributes from the file before it is opened.
                fullPath.Attributes = FileAttributes.Normal;
                
                // The document is opened read-only, so the settings changed below are never saved
                // to the file.
                document = App.Documents.Open(fullPath.FullName, true, null);
                // If no layout matches, nothing is plotted and no error is raised; the finally
                // block still closes the document.
                AcadLayout layout = GetLayout(document, setup.Sheet);
                                   
                if (layout != null)
                {     
                    #region Setup Page Properties

                    layout.ConfigName = setup.Device;

                    // An unknown paper name is ignored, and the layout keeps its current media.
                    try
                    {
                        layout.CanonicalMediaName = setup.Size.PaperName;
                    }
                    catch
                    {
                    }

                    #endregion

                    #region Set Plot Orientation

                    // Figure out the orientation of the paper
                    PageSetup.SetupOrientation orientation;
                    double width = setup.Size.Width;
                    double height = setup.Size.Height;

                    // A missing or negative size falls back to 210 by 297, which reads as portrait
                    // at 0 degrees.
                    if (height <= 0 || width <= 0)
                    {
                        height = 297 /*A4*/;
                        width = 210;
                    }

                    // At 0 or 180 degrees, a sheet wider than it is tall is landscape; at 90 or
                    // 270 degrees the meaning flips. For example, 420 by 297 at 90 degrees gives
                    // Portrait.
                    if (layout.PlotRotation == AcPlotRotation.ac0degrees || layout.PlotRotation == AcPlotRotation.ac180degrees)
                    {
                        if (width > height)
                            orientation = PageSetup.SetupOrientation.Landscape;
                        else
                            orientation = PageSetup.SetupOrientation.Portrait;
                    }
                    else
                    {
                        if (width > height)
                            orientation = PageSetup.SetupOrientation.Portrait;
                        else
                            orientation = PageSetup.SetupOrientation.Landscape;
                    }

                    // On a mismatch the rotation is toggled: 90 and 270 become 0, while 0 and 180
                    // become 90.
                    if (orientation != setup.Setup.Orientation)
                    {
                        // Reverse the orientation
                        if (layout.PlotRotation == AcPlotRotation.ac90degrees || layout.PlotRotation == AcPlotRotation.ac270degrees)
                            layout.PlotRotation = AcPlotRotation.ac0degrees;
                        else
                            layout.PlotRotation = AcPlotRotation.ac90degrees;
                    }

                    #endregion
                    
                    // Plots the drawing extents, centered on the paper.
                    layout.PlotType = AcPlotType.acExtents;
                    layout.CenterPlot = true;
                    
                    document.Plot.NumberOfCopies = setup.Copies;

                    #region Set Plot Scale 

                    // StandardScale only applies while UseStandardScale is true.
                    layout.UseStandardScale = true;

                    if (setup.Setup.Scale == PageSetup.SetupScale.ScaleToFit)
                        layout.StandardScale = AcPlotScale.acScaleToFit;
                    else
                    {
                        switch (setup.Setup.Scale)
                        {
                            case PageSetup.SetupScale.Scale1to100:
                                layout.StandardScale = AcPlotScale.ac1_100;
                                break;
                            case PageSetup.SetupScale.Scale1to50:
                                layout.StandardScale = AcPlotScale.ac1_50;
                                break;
                            case PageSetup.SetupScale.Scale1to40:
                                layout.StandardScale = AcPlotScale.ac1_40;
                                break;
                            case PageSetup.SetupScale.Scale1to30:
                                layout.StandardScale = AcPlotScale.ac1_30;
                                break;
                            case PageSetup.SetupScale.Scale1to20:
                                layout.StandardScale = AcPlotScale.ac1_20;
                                break;
                            case PageSetup.SetupScale.Scale1to16:
                                layout.StandardScale = AcPlotScale.ac1_16;
                                break;
                            case PageSetup.SetupScale.Scale1to10:
                                layout.StandardScale = AcPlotScale.ac1_10;
                                break;
                            case PageSetup.SetupScale.Scale1to8:
                                layout.StandardScale = AcPlotScale.ac1_8;
                                break;
                            case PageSetup.SetupScale.Scale1to4:
                                layout.StandardScale = AcPlotScale.ac1_4;
                                break;
                            case PageSetup.SetupScale.Scale1to2:
                                layout.StandardScale = AcPlotScale.ac1_2;
                                break;
                            case PageSetup.SetupScale.Scale1to1:
                                layout.StandardScale = AcPlotScale.ac1_1;
                                break;
                            case PageSetup.SetupScale.Scale2to1:
                                layout.StandardScale = AcPlotScale.ac2_1;
                                break;
                            case PageSetup.SetupScale.Scale4to1:
                                layout.StandardScale = AcPlotScale.ac4_1;
                                break;
                            case PageSetup.SetupScale.Scale8to1:
                                layout.StandardScale = AcPlotScale.ac8_1;
                                break;
                            case PageSetup.SetupScale.Scale10to1:
                                layout.StandardScale = AcPlotScale.ac10_1;
                                break;
                            case PageSetup.SetupScale.Scale100to1:
                                layout.StandardScale = AcPlotScale.ac100_1;
                                break;
                            // Any scale not listed above plots scale to fit.
                            default:
                                layout.StandardScale = AcPlotScale.acScaleToFit;
                                break;
                        }
                    }

                    #endregion

                    #region Set Plot Color 

                    // Black and white and grayscale are applied only when that exact .ctb name is
                    // in PlotStyles; the match is case-sensitive. Selected assigns
                    // setup.Setup.PlotStyle without checking it. Any other color leaves the
                    // layout's style table as it is.
                    switch (setup.Setup.Color)
                    {
                        case PageSetup.SetupColor.BlackWhite:
                        {
                            string mono = "monochrome.ctb";
                            if (PlotStyles.Contains(mono))
                            {
                                layout.StyleSheet = mono;
                                layout.PlotWithPlotStyles = true;
                            }
                        }
                        break;

                        case PageSetup.SetupColor.Grayscale:
                        {
                            string greyscale = "Grayscale.ctb";
                            if (PlotStyles.Contains(greyscale))
                            {
                                layout.StyleSheet = greyscale;
                                layout.PlotWithPlotStyles = true;
                            }
                        }
                        break;

                        case PageSetup.SetupColor.Selected:
                            {
                                layout.StyleSheet = setup.Setup.PlotStyle;
                                layout.PlotWithPlotStyles = true;
                            }
                            break;
                    }

                    #endregion

                    // Restricts plotting to the matched layout only.
                    document.Plot.SetLayoutsToPlot(new string[] { layout.Name });
                    
                    document.Plot.PlotToDevice(m_missingValue);

                    document.Close(false, m_missingValue);
                    // Cleared so the finally block does not close the document a second time.
                    document = null;
                    // Closes any documents still open in the AutoCAD instance.
                    App.Documents.Close();
                }
            }
            finally
            {
                // Reached with a document only when an exception happened after the open, or when
                // no layout matched.
                if (document != null)
                {
                    try
                    {
                        document.Close(false, m_missingValue);
                    }
                    catch
                    {
                    }
                }

                if (File.Exists(fullPath.FullName) && fullPath.FullName != setup.File.FullName)
                    File.Delete(fullPath.FullName);
            }
        }

        /// <summary>
        /// Returns the shared cached list itself, so any change a caller makes affects every later
        /// caller.
        /// </summary>
        public List<string> GetExtraDevices()
        {
            return ExtraDevices;
        }

        public List<string> GetPlotStyles()
        {
            return PlotStyles;
        }

        /// <summary>
        /// Runs the shutdown on the explorer form's thread, the same way App creates the instance.
        /// </summary>
        public void CleanUp()
        {
            if (ExplorerApp.Application.ExplorerForm.InvokeRequired)
            {
                ExplorerApp.Application.ExplorerForm.Invoke((MethodInvoker)(delegate() { CleanUpApplication(); }));
            }
            else
            {                
                CleanUpApplication();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Starts a hidden instance and turns off warnings and startup, layout and proxy dialogs.
        /// Saving the variables has to come before overriding them, or the originals would be lost.
        /// </summary>
        private void CreateApplication()
        {
            m_acadAppClass = new AcadApplicationClass();
            m_acadApp = m_acadAppClass.Application;
            m_acadApp.Visible = false;
            m_acadApp.Preferences.System.ShowWarningMessages = false;
            m_acadApp.Preferences.System.EnableStartupDialog = false;
            m_acadApp.Preferences.Display.LayoutShowPlotSetup = false;
            m_acadApp.Preferences.Display.LayoutCreateViewport = false;
            m_acadApp.Preferences.OpenSave.ShowProxyDialogBox = false;
            m_acadApp.Preferences.OpenSave.FullCRCValidation = true;
            m_acadApp.Preferences.Files.AltFontFile = "simplex.shx";

            GetVariables();
            SetVariables();
        }

        /// <summary>
        /// Reads the values from the active document; a second call without a Clear throws on the
        /// duplicate keys.
        /// </summary>
        private void GetVariables()
        {
            m_systemVariable.Add(CMDDIA, m_acadApp.ActiveDocument.GetVariable(CMDDIA));
            m_systemVariable.Add(EXPERT, m_acadApp.ActiveDocument.GetVariable(EXPERT));
            m_systemVariable.Add(FILEDIA, m_acadApp.ActiveDocument.GetVariable(FILEDIA));
            m_systemVariable.Add(SSLOCATE, m_acadApp.ActiveDocument.GetVariable(SSLOCATE));
            m_systemVariable.Add(PROXYNOTICE, m_acadApp.ActiveDocument.GetVariable(PROXYNOTICE));
            m_systemVariable.Add(BACKGROUNDPLOT, m_acadApp.ActiveDocument.GetVariable(BACKGROUNDPLOT));
            m_systemVariable.Add(PROXYWEBSEARCH,m_acadApp.ActiveDocument.GetVariable(PROXYWEBSEARCH)); 
        }

        /// <summary>
        /// Sets the dialog, selection and proxy variables and BACKGROUNDPLOT to 0, and EXPERT to 5.
        /// </summary>
        private void SetVariables()
        {
            m_acadApp.ActiveDocument.SetVariable(CMDDIA, 0);
            m_acadApp.ActiveDocument.SetVariable(FILEDIA, 0);
            m_acadApp.ActiveDocument.SetVariable(SSLOCATE, 0);
            m_acadApp.ActiveDocument.SetVariable(PROXYNOTICE, 0);
            m_acadApp.ActiveDocument.SetVariable(PROXYWEBSEARCH, 0);
            m_acadApp.ActiveDocument.SetVariable(EXPERT, 5);            
            m_acadApp.ActiveDocument.SetVariable(BACKGROUNDPLOT, 0);
        }

        /// <summary>
        /// Writes the saved values back into whichever document is active at the time, so a
        /// document must be open.
        /// </summary>
        private void RollbackVariables()
        {
            m_acadApp.ActiveDocument.SetVariable(CMDDIA, m_systemVariable[CMDDIA]);
            m_acadApp.ActiveDocument.SetVariable(FILEDIA, m_systemVariable[FILEDIA]);
            m_acadApp.ActiveDocument.SetVariable(SSLOCATE, m_systemVariable[SSLOCATE]);
            m_acadApp.ActiveDocument.SetVariable(PROXYNOTICE, m_systemVariable[PROXYNOTICE]);
            m_acadApp.ActiveDocument.SetVariable(PROXYWEBSEARCH, m_systemVariable[PROXYWEBSEARCH]);
            m_acadApp.ActiveDocument.SetVariable(EXPERT, m_systemVariable[EXPERT]);
            m_acadApp.ActiveDocument.SetVariable(BACKGROUNDPLOT, m_systemVariable[BACKGROUNDPLOT]);
        }

        /// <summary>
        /// Print closes every document, so a drawing is first created from acad.dwt to give
        /// RollbackVariables an active document. Any failure during the restore is ignored, but the
        /// saved map is still cleared. Quit runs either way, and the field is nulled so the next
        /// read of App starts a new instance.
        /// </summary>
        private void CleanUpApplication()
        {
            if (m_acadApp != null)
            {
                if (m_systemVariable.Count > 0)
                {
                    try 
                    {
                        m_acadApp.Documents.Add("acad.dwt");
                        RollbackVariables();
                        m_acadApp.Documents.Close();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        m_systemVariable.Clear();
                    }
                }

                m_acadApp.Quit();
                m_acadApp = null;
            }
        }

        /// <summary>
        /// Returns the first layout whose name, after DwgPrintUtil.GetModelLayoutName, matches the
        /// sheet name ignoring case. Returns null when no layout matches.
        /// </summary>
        private AcadLayout GetLayout(AcadDocument doc, string name)
        {
            foreach (AcadLayout layout in doc.Layouts)
            {
                string newName = DwgPrintUtil.GetModelLayoutName(layout.Name);
                if (string.Compare(newName, name, true) == 0)
                    return layout;
            }

            return null;
        }

        #endregion
    }
}
