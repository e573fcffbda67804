/*
 * Drives a separately installed AutoCAD through COM automation to plot drawings in batch, and
 * reports the .pc3 plot devices and .ctb plot style tables it offers. The App property starts one
 * hidden AutoCAD instance on first use, on the Explorer form's thread, saves seven system
 * variables and overrides them. Print, GetExtraDevices and GetPlotStyles all go through App.
 * Device and style lists are cached in DwgPrintUtil, so they are read from AutoCAD once and shared
 * with other code. CleanUp must run last: it restores the saved variables, quits AutoCAD and
 * clears the instance so a later call starts a new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Connectivity.Common;
using Connectivity.Common.BatchPlot;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document.Objects;
using Connectivity.Explorer.ExtensionHandler.Utilities;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    ////////////////////////////////////////////////////////////////////////////
    // Summary:
    //  Uses one version of AutoCAD prior to the current one running.
    ////////////////////////////////////////////////////////////////////////////
    internal class AutocadVersionMinusOnePrintApplication : IAutocadPrintApplication
    {
        #region Privates

        /// <summary>
        /// AutoCAD system variable names that GetVariables saves, SetVariables overrides and
        /// RollbackVariables puts back; all three methods use the same seven keys.
        /// </summary>
        private const string CMDDIA = "CMDDIA";
        private const string EXPERT = "EXPERT";
        private const string FILEDIA = "FILEDIA";
        private const string SSLOCATE = "SSLOCATE";
        private const string PROXYNOTICE = "PROXYNOTICE";
        private const string PROXYWEBSEARCH = "PROXYWEBSEARCH";
        private const string BACKGROUNDPLOT = "BACKGROUNDPLOT";
        private ACADPrev.AcadApplicationClass m_acadAppClass;
        private ACADPrev.IAcadApplication m_acadApp;
        /// <summary>
        /// Passed for optional COM arguments so AutoCAD uses their defaults.
        /// </summary>
        private object m_missingValue = Type.Missing;
        /// <summary>
        /// Original system variable values keyed by variable name; filled once per AutoCAD instance
        /// and emptied in CleanUpApplication.
        /// </summary>
        private Dictionary<string, object> m_systemVariable = new Dictionary<string, object>();

        #endregion

        #region Properties

        /// <summary>
        /// Lazily starts AutoCAD and returns the cached instance afterwards. Before starting, if
        /// the Mechanical install has an Acadm\desktop.rx file containing a line equal to
        /// LaunchPad.arx (trimmed, case-insensitive), the file is rewritten without that line.
        /// valueToSave keeps every original line, so the finally block writes the full file back
        /// after creation, whether or not it succeeded. Any failure surfaces as an exception
        /// carrying the localized ApplicationError text.
        /// </summary>
        private ACADPrev.IAcadApplication App
        {
            get
            {
                if (m_acadApp != null)
                {
                    return m_acadApp;
                }

                bool needToRestoreValue = false;
                string valueToSave = string.Empty;
                string pathToFile = string.Empty;

                try
                {
                    string acadPathLocalMachine = ApplicationLocations.GetAutoCADMechanicalPath();

                    if (!Connectivity.Common.StringUtils.IsNullOrEmpty(acadPathLocalMachine))
                    {
                        // Keeps the path up to and including its last backslash, e.g. C:\A\B\x
                        // gives C:\A\B\. With no backslash, LastIndexOf returns -1 and basePath is
                        // empty.
                        string basePath = acadPathLocalMachine.Substring(0, acadPathLocalMachine.LastIndexOf(@"\") + 1);
                        pathToFile = basePath + @"Acadm\desktop.rx";

                        if (File.Exists(pathToFile))
                        {
                            string oldValue = string.Empty;

                            using (StreamReader sr = new StreamReader(pathToFile))
                            {
                                string line;
                                while ((line = sr.ReadLine()) != null)
                                {
                                    if (string.Compare(line.Trim(), "LaunchPad.arx", true) != 0)
                                    {
                                        oldValue += line;
                                        oldValue += Environment.NewLine;
                                    }
                                    else
                                    {
                                        needToRestoreValue = true;
                                    }
                                    valueToSave += line;
                                    valueToSave += Environment.NewLine;
                                }
                            }

                            // The file is only rewritten when the line was found, so an untouched
                            // file is never written at all.
                            if (needToRestoreValue)
                            {
                                using (StreamWriter sw = new StreamWriter(pathToFile, false))
                                {
                                    sw.Write(oldValue);
                                }
                            }
                        }
                    }

                    //there are errors thare occur if you don't instantiate AutoCAD in the Main AppDomain thread.

                    if (ExplorerApp.Application.ExplorerForm.InvokeRequired)
                    {
                        // Invoke blocks until CreateApplication finishes on the form's thread, so
                        // m_acadApp is already set when it is returned below.
                        ExplorerApp.Application.ExplorerForm.Invoke((MethodInvoker)delegate
                        {
                            CreateApplication();
                        });
                    }
                    else
                    {
                        CreateApplication();
                    }
                }
                catch (Exception)
                {
                    // The original exception is discarded; callers such as IsInstalled only see
                    // this message.
                    throw new Exception(Utilities.ResourceUtil.GetString("ApplicationError"));
                }
                finally
                {
                    // This runs after CreateApplication returns, so the line is missing from
                    // desktop.rx only while AutoCAD is starting.
                    if (needToRestoreValue)
                    {
                        using (StreamWriter sw = new StreamWriter(pathToFile, false))
                        {
                            sw.Write(valueToSave);
                        }
                    }
                }

                return m_acadApp;
            }
        }

        /// <summary>
        /// Returns the plot devices whose names end in .pc3 (case-insensitive), read from the
        /// active layout of the running AutoCAD. The list is stored in DwgPrintUtil.ExtraDevices,
        /// so once filled it is reused; this class never resets it. An empty result is cached as an
        /// empty list, not null, so it is not re-read. Reading the list may start AutoCAD through
        /// App.
        /// </summary>
        List<string> ExtraDevices
        {
            get
            {
                if (DwgPrintUtil.ExtraDevices == null)
                {
                    // Refreshes device info before GetPlotDeviceNames so the names reflect the
                    // current device configuration.
                    App.ActiveDocument.ActiveLayout.RefreshPlotDeviceInfo();
                    DwgPrintUtil.ExtraDevices = new List<string>();
                    string[] devices = (string[])App.ActiveDocument.ActiveLayout.GetPlotDeviceNames();

                    if (devices != null)
                    {
                        foreach (string device in devices)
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
        /// Uses the same caching scheme as ExtraDevices, keeping only .ctb plot style table names
        /// in DwgPrintUtil.PlotStyles. Print consults this list for the grayscale and monochrome
        /// tables.
        /// </summary>
        List<string> PlotStyles
        {
            get
            {
                if (DwgPrintUtil.PlotStyles == null)
                {
                    App.ActiveDocument.ActiveLayout.RefreshPlotDeviceInfo();
                    DwgPrintUtil.PlotStyles = new List<string>();
                    string[] styles = (string[])App.ActiveDocument.ActiveLayout.GetPlotStyleTableNames();

                    if (styles != null)
                    {
                        foreach (string style in styles)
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

        #region Constructor

        public AutocadVersionMinusOnePrintApplication()
        {
        }

        #endregion

        #region IAutocadPrintApplication Members

        /// <summary>
        /// Treats AutoCAD as installed when App can start it; any failure, including the
        /// ApplicationError exception, yields false. A successful check leaves AutoCAD running
        /// until CleanUp.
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
        /// Plots one sheet of setup.File with the device, paper, orientation, scale, copies and
        /// color mode from setup. When a watermark or stamp is enabled, a modified copy from
        /// DwgPrintUtil.ApplyPlotSettings is plotted instead, and the finally block deletes it. If
        /// no layout matches setup.Sheet, nothing is plotted and the document is only closed.
        /// </summary>
        public void Print(Page setup)
        {
            FileInfo fileToPlot = setup.File;

            if (setup.Watermark.Enabled || setup.Stamp.Enabled)
            {
                fileToPlot = DwgPrintUtil.ApplyPlotSettings(setup);
            }

            ACADPrev.AcadDocument doc = null;

            try
            {
                // Resets the file's attributes, clearing read-only, before AutoCAD opens it; the
                // true argument opens the drawing read-only.
                fileToPlot.Attributes = FileAttributes.Normal;
                doc = App.Documents.Open(fileToPlot.FullName, true, null);
                ACADPrev.AcadLayout layout = GetLayout(doc, setup.Sheet);

                if (layout != null)
                {
                    //set the layout to match the given setup.
                    layout.ConfigName = setup.Device;

                    //getting the media name can throw an exception in a lot of cases.
                    //swallow it and proceed quietly, as the exception will only leave us
                    //without being able to configure paper name.
                    try
                    {
                        layout.CanonicalMediaName = setup.Size.PaperName;
                    }
                    catch { }

                    // Works out the orientation the paper would print in under the layout's
                    // current rotation. At 0 or 180 degrees a wider-than-tall sheet is landscape;
                    // at 90 or 270 degrees the result flips. Example: width 420, height 297 and
                    // rotation 0 give Landscape, so if setup asks for Portrait the rotation
                    // becomes 90.
                    PageSetup.SetupOrientation orientation;

                    // If either dimension is zero or negative, both fall back to height 297 and
                    // width 210, which counts as Portrait at rotation 0 or 180.
                    double oh = setup.Size.Height <= 0 || setup.Size.Width <= 0 ? 297 : setup.Size.Height;
                    double ow = setup.Size.Height <= 0 || setup.Size.Width <= 0 ? 210 : setup.Size.Width;

                    if (layout.PlotRotation == ACADPrev.AcPlotRotation.ac0degrees || layout.PlotRotation == ACADPrev.AcPlotRotation.ac180degrees)
                    {
                        if (ow > oh)
                        {
                            orientation = PageSetup.SetupOrientation.Landscape;
                        }
                        else
                        {
                            orientation = PageSetup.SetupOrientation.Portrait;
                        }
                    }
                    else
                    {
                        if (ow > oh)
                        {
                            orientation = PageSetup.SetupOrientation.Portrait;
                        }
                        else
                        {
                            orientation = PageSetup.SetupOrientation.Landscape;
                        }
                    }

                    // Toggles only between 0 and 90 degrees. A layout at 180 ends up at 90, and
                    // one at 270 ends up at 0, so the exact original rotation is not kept.
                    if (orientation != setup.Setup.Orientation)
                    {
                        if (layout.PlotRotation == ACADPrev.AcPlotRotation.ac90degrees || layout.PlotRotation == ACADPrev.AcPlotRotation.ac270degrees)
                        {
                            layout.PlotRotation = ACADPrev.AcPlotRotation.ac0degrees;
                        }
                        else
                        {
                            layout.PlotRotation = ACADPrev.AcPlotRotation.ac90degrees;
                        }
                    }

                    // Plots the drawing extents centered on the paper. UseStandardScale is set to
                    // true so the StandardScale chosen below is used.
                    layout.PlotType = ACADPrev.AcPlotType.acExtents;
                    layout.CenterPlot = true;
                    doc.Plot.NumberOfCopies = setup.Copies;
                    layout.UseStandardScale = true;

                    // Fit, and any scale without a case below, map to scale-to-fit.
                    if (setup.Setup.Scale == PageSetup.SetupScale.Fit)
                    {
                        layout.StandardScale = ACADPrev.AcPlotScale.acScaleToFit;
                    }
                    else
                    {
                        switch (setup.Setup.Scale)
                        {
                            case PageSetup.SetupScale.OneTo100:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_100;
                                break;
                            case PageSetup.SetupScale.OneTo50:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_50;
                                break;
                            case PageSetup.SetupScale.OneTo40:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_40;
                                break;
                            case PageSetup.SetupScale.OneTo30:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_30;
                                break;
                            case PageSetup.SetupScale.OneTo20:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_20;
                                break;
                            case PageSetup.SetupScale.OneTo16:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_16;
                                break;
                            case PageSetup.SetupScale.OneTo10:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_10;
                                break;
                            case PageSetup.SetupScale.OneTo8:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_8;
                                break;
                            case PageSetup.SetupScale.OneTo4:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_4;
                                break;
                            case PageSetup.SetupScale.OneTo2:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_2;
                                break;
                            case PageSetup.SetupScale.One:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac1_1;
                                break;
                            case PageSetup.SetupScale.Two:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac2_1;
                                break;
                            case PageSetup.SetupScale.Four:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac4_1;
                                break;
                            case PageSetup.SetupScale.Eight:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac8_1;
                                break;
                            case PageSetup.SetupScale.Ten:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac10_1;
                                break;
                            case PageSetup.SetupScale.OneHundred:
                                layout.StandardScale = ACADPrev.AcPlotScale.ac100_1;
                                break;
                            default:
                                layout.StandardScale = ACADPrev.AcPlotScale.acScaleToFit;
                                break;
                        }
                    }

                    // Color leaves the layout's plot style settings as they are. Grayscale and
                    // Monochrome apply a table only if it appears in the cached PlotStyles list;
                    // List.Contains compares with exact case. PlotStyle applies
                    // setup.Setup.PlotStyle without checking it.
                    switch (setup.Setup.Color)
                    {
                        case PageSetup.SetupColor.Color:
                            break;
                        case PageSetup.SetupColor.Grayscale:
                            string grayscaleStyleSheet = "Grayscale.ctb";

                            
                            if (PlotStyles.Contains(grayscaleStyleSheet))
                            {
                                layout.StyleSheet = grayscaleStyleSheet;
                                layout.PlotWithPlotStyles = true;
                            }
                            else
                            {
                                //couldn't find grayscale, do nothing, use default from autocad.
                            }

                            break;
                        case PageSetup.SetupColor.Monochrome:
                            string monochromeStyleSheet = "monochrome.ctb";

                           
                            if (PlotStyles.Contains(monochromeStyleSheet))
                            {
                                layout.StyleSheet = monochromeStyleSheet;
                                layout.PlotWithPlotStyles = true;
                            }
                            else
                            {
                                //couldn't find monochrome, do nothing, use default from autocad.
                            }                            

                            break;
                        case PageSetup.SetupColor.PlotStyle:
                            layout.StyleSheet = setup.Setup.PlotStyle;
                            layout.PlotWithPlotStyles = true;
                            break;
                    }

                    // Restricts the plot to the matched layout, then sends it to the device
                    // configured above.
                    doc.Plot.SetLayoutsToPlot(new[] { layout.Name });
                    doc.Plot.PlotToDevice(m_missingValue);
                    doc.Close(false, m_missingValue);
                    // doc is cleared so the finally block does not close the document a second
                    // time; Documents.Close then closes any document still open.
                    doc = null;
                    App.Documents.Close();
                }                
            }
            finally
            {
                // doc is still set here when configuring or plotting threw, or when no layout
                // matched. Close errors are ignored so the temporary copy is still deleted.
                if (doc != null)
                {
                    try
                    {
                        doc.Close(false, m_missingValue);
                    }
                    catch { }
                }

                // Deletes only a copy made by ApplyPlotSettings; the caller's own file has the
                // same full path and is kept.
                if (File.Exists(fileToPlot.FullName) && fileToPlot.FullName != setup.File.FullName)
                {
                    File.Delete(fileToPlot.FullName);
                }
            }
        }

        public List<string> GetExtraDevices()
        {
            return ExtraDevices;
        }

        public List<string> GetPlotStyles()
        {
            return PlotStyles;
        }

        /// <summary>
        /// Runs CleanUpApplication on the Explorer form's thread, the same thread App uses to
        /// create AutoCAD.
        /// </summary>
        public void CleanUp()
        {
            if (ExplorerApp.Application.ExplorerForm.InvokeRequired)
            {
                ExplorerApp.Application.ExplorerForm.Invoke((MethodInvoker)delegate
                {
                    CleanUpApplication();
                });
            }
            else
            {
                CleanUpApplication();
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Starts AutoCAD hidden and turns off dialogs and warnings that would interrupt an
        /// unattended plot. It then records and overrides the system variables. GetVariables must
        /// come before SetVariables; otherwise the overridden values would be saved as the
        /// originals.
        /// </summary>
        private void CreateApplication()
        {
            m_acadAppClass = new ACADPrev.AcadApplicationClass();            
            m_acadApp = m_acadAppClass.Application;
            m_acadApp.Visible = false;

            // Plot Silently
            m_acadApp.Preferences.System.ShowWarningMessages = false;
            m_acadApp.Preferences.System.EnableStartupDialog = false;
            m_acadApp.Preferences.Display.LayoutShowPlotSetup = false;
            m_acadApp.Preferences.Display.LayoutCreateViewport = false;
            m_acadApp.Preferences.OpenSave.ShowProxyDialogBox = false;
            m_acadApp.Preferences.OpenSave.FullCRCValidation = true;
            // Sets the font AutoCAD substitutes when a drawing refers to a font it cannot find.
            m_acadApp.Preferences.Files.AltFontFile = "simplex.shx";

            GetVariables();
            SetVariables();
        }

        /// <summary>
        /// Reads each variable from the startup document. Dictionary.Add throws if a key already
        /// exists, so this depends on CleanUpApplication having emptied the dictionary.
        /// </summary>
        private void GetVariables()
        {
            m_systemVariable.Add(CMDDIA, m_acadApp.ActiveDocument.GetVariable(CMDDIA));
            m_systemVariable.Add(EXPERT, m_acadApp.ActiveDocument.GetVariable(EXPERT));
            m_systemVariable.Add(FILEDIA, m_acadApp.ActiveDocument.GetVariable(FILEDIA));
            m_systemVariable.Add(SSLOCATE, m_acadApp.ActiveDocument.GetVariable(SSLOCATE));
            m_systemVariable.Add(PROXYNOTICE, m_acadApp.ActiveDocument.GetVariable(PROXYNOTICE));
            m_systemVariable.Add(BACKGROUNDPLOT, m_acadApp.ActiveDocument.GetVariable(BACKGROUNDPLOT));
            m_systemVariable.Add(PROXYWEBSEARCH, m_acadApp.ActiveDocument.GetVariable(PROXYWEBSEARCH));
        }

        /// <summary>
        /// Sets six variables to 0 and EXPERT to 5 on the active document; RollbackVariables
        /// restores the same seven keys from the saved values.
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
        /// Does nothing when AutoCAD was never started. The rollback is skipped when nothing was
        /// saved, and its failures are swallowed. The saved values are cleared either way; then
        /// AutoCAD is quit and m_acadApp set to null, so the next App access starts a new instance.
        /// </summary>
        private void CleanUpApplication()
        {
            if (m_acadApp != null)
            {
                // To be able to autosave or ask to save with autocad 2011 we need at least one document that 
                // is not an Autocad read only document, calling the automation API on document still only 
                // works if the file exists not a constant strings test
                if (m_systemVariable.Count > 0)
                {
                    try
                    {
                        // Opens a new drawing from the acad.dwt template so ActiveDocument exists
                        // for RollbackVariables, then closes all documents.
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
        /// Returns the first layout whose name, after DwgPrintUtil.GetModelLayoutName, equals the
        /// requested sheet name ignoring case. Returns null when none match or the drawing has no
        /// layouts.
        /// </summary>
        private ACADPrev.AcadLayout GetLayout(ACADPrev.AcadDocument doc, string name)
        {
            foreach (ACADPrev.AcadLayout layout in doc.Layouts)
            {
                var modelLayoutName = DwgPrintUtil.GetModelLayoutName(layout.Name);

                if (String.Compare(modelLayoutName, name, true) == 0)
                {
                    return layout;
                }
            }

            return null;
        }

        #endregion
    }
}
