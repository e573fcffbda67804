/*
 * Toggles memory monitoring for the session. The first execution places two screen glyphs near the
 * lower right of the active window, starts MemoryDumpUtil analysis and records a first set of
 * statistics. The next execution, or a click on the stop glyph, removes both glyphs, stops the
 * analysis and tries to open the text report in Excel, saved as a workbook. The snapshot glyph
 * records more statistics while monitoring runs. Document events subscribed in the constructor
 * hide the glyphs when a document is deactivated or closed and show them again when one is
 * activated.
 */
using System;
using System.IO;

using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.TestCommands;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;


namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    public class FreewayMemoryDumpCommand : Command
    {
        /// <summary>
        /// mStopMonitorGlyph doubles as the on/off flag: non-null means monitoring was started
        /// through this command.
        /// </summary>
        FreewayGlyph mStopMonitorGlyph;
        FreewayGlyph mTakeSnapShotGlyph;

        /// <summary>
        /// The document handlers are attached when the command is built, so they run even while
        /// monitoring is off; they then do nothing because the glyphs are null.
        /// </summary>
        public FreewayMemoryDumpCommand(Application application) : base(application)
        {
            DocumentEvents documentEvents = Application.EventManager.DocumentEvents;
            documentEvents.OnDocumentEventActivated += docEvents_OnDocumentEventActivated;
            documentEvents.OnDocumentEventDeactivated += docEvents_OnDocumentEventDeactivated;
            documentEvents.OnDocumentEventClosed += docEvents_OnDocumentEventClosed;
        }

        /// <summary>
        /// The name the memory figures of a start or stop are recorded under: the user's.
        /// </summary>
        private static string UserName
        {
            get { return Environment.UserName; }
        }

        public override String UniqueIdentifier
        {
            get
            {
                return Names.Commands.MemoryDumpCommand;
            }
        }

        /// <summary>
        /// Places both glyphs at fixed pixel offsets from the window's bottom-right corner and
        /// converts each to world space. For an 1000x800 window the stop glyph sits at device point
        /// (850, 625) and the snapshot glyph at (850, 595).
        /// </summary>
        private void CreateAndAdviseGlyph()
        {
            Window activeWindow = Application.ActiveDocument.DefaultWindow;
            System.Drawing.Size screenSize = activeWindow.Size;
            int gX = 150;
            int gY = 175;
            Point2d glyphPointInDevice = new Point2d(screenSize.Width - gX, screenSize.Height - gY);
            // DeviceToWorld is reached through a cast to ModelWindow, so the active document's
            // default window is expected to be one.
            Point3d worldGlyphPoint = (activeWindow as Autodesk.Catalyst.Components.Model.Objects.ModelWindow).DeviceToWorld(glyphPointInDevice);

            FreewayGlyphStruct glyphStruct = new FreewayGlyphStruct(Freeway.Properties.FreewayResource.StopMemMonitoringDef, 
                                                 Freeway.Properties.FreewayResource.StopMemMonitoringDHl, 
                                                 worldGlyphPoint, 
                                                 "MemoMonitorGlyph");
            mStopMonitorGlyph = new FreewayGlyph(Application, glyphStruct);
            
            mStopMonitorGlyph.Active = true;
            mStopMonitorGlyph.mb2DControled = true;
            
            mStopMonitorGlyph.OnGlyphSelectionEvent += mStopMonitorGlyph_OnGlyphSelectionEvent;


            // Same column as the stop glyph but 30 pixels higher, so the two glyphs are stacked.
            Point2d glyphPointInDevice2 = new Point2d(screenSize.Width - gX, screenSize.Height - gY - 30);
            Point3d worldGlyphPoint2 = (activeWindow as Autodesk.Catalyst.Components.Model.Objects.ModelWindow).DeviceToWorld(glyphPointInDevice2);

            FreewayGlyphStruct glyphStruct2 = new FreewayGlyphStruct(Freeway.Properties.FreewayResource.RecordMemMonitioringDef, 
                                                  Freeway.Properties.FreewayResource.RecordMemMonitioringHL, 
                                                  worldGlyphPoint2, 
                                                  "TakeMemorySnapshotGlyph");
            mTakeSnapShotGlyph = new FreewayGlyph(Application, glyphStruct2);

            mTakeSnapShotGlyph.Active = true;
            mTakeSnapShotGlyph.mb2DControled = true;

            mTakeSnapShotGlyph.OnGlyphSelectionEvent += mTakeSnapShotGlyph_OnGlyphSelectionEvent;
        }

        /// <summary>
        /// Each glyph is unsubscribed, deactivated and nulled separately, so calling this twice, or
        /// with only one glyph created, does no harm; nulling the stop glyph also switches
        /// OnExecute back to its start branch.
        /// </summary>
        private void RemoveAndUnAdviseGlyph()
        {
            if (mStopMonitorGlyph != null)
            {
                mStopMonitorGlyph.OnGlyphSelectionEvent -= mStopMonitorGlyph_OnGlyphSelectionEvent;
                mStopMonitorGlyph.Active = false;
                mStopMonitorGlyph = null;
            }

            if (mTakeSnapShotGlyph != null)
            {
                mTakeSnapShotGlyph.OnGlyphSelectionEvent -= mTakeSnapShotGlyph_OnGlyphSelectionEvent;
                mTakeSnapShotGlyph.Active = false;
                mTakeSnapShotGlyph = null;
            }
        }

        /// <summary>
        /// Start branch: glyphs are created before the analysis starts, and the first statistics
        /// are recorded under the user's name. Stop branch: glyphs go first, then the analysis is
        /// stopped and the report opened.
        /// </summary>
        protected override void OnExecute()
        {
            if (null == mStopMonitorGlyph)
            {
                CreateAndAdviseGlyph();
                MemoryDumpUtil.StartMemoryAnalysis();
                MemoryDumpUtil.DumpMemoryStatistics(UserName);
            }
            else
            {
                RemoveAndUnAdviseGlyph();
                StopMonitoring();
            }
        }

        /// <summary>
        /// Drives Excel through late-bound COM calls: it starts Excel, opens the text report with
        /// OpenText, saves it under the Excel file name and makes Excel visible.
        /// </summary>
        private void OpenLogFileForViewing()
        {
            try
            {
                FileInfo fileInfo = new FileInfo(MemoryDumpUtil.ExcelFileName());
                // An existing workbook of the same name is deleted first, so SaveAs writes a new
                // file.
                if (fileInfo.Exists == true)
                {
                    File.Delete(MemoryDumpUtil.ExcelFileName());
                }

                // GetTypeFromProgID resolves the registered Excel class; if Excel is not
                // installed, this or the next call fails and control goes to the catch below.
                Type beforeXLType = Type.GetTypeFromProgID("Excel.Application");
                object excelObj = Activator.CreateInstance(beforeXLType);

                object excelBooks = excelObj.GetType().InvokeMember("Workbooks", System.Reflection.BindingFlags.GetProperty, null, excelObj, null);
                Type workbooksType = excelBooks.GetType();
                // The arguments are OpenText's positional parameters, with Missing.Value filling
                // the optional ones at the end.
                workbooksType.InvokeMember("OpenText",
                                           System.Reflection.BindingFlags.InvokeMethod, null, excelBooks,
                                           new object[] { MemoryDumpUtil.TextFileName(), 2, 1, 1, -4142, false, false, false, false, false, true,":",  
                                                                   System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                                                   System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value });

                // OpenText leaves the loaded report as the active workbook, which is what SaveAs
                // is called on.
                object excelSheet = excelObj.GetType().InvokeMember("ActiveWorkbook", System.Reflection.BindingFlags.GetProperty, null, excelObj, null);

                excelSheet.GetType().InvokeMember("SaveAs",
                                                  System.Reflection.BindingFlags.InvokeMethod, null, excelSheet,
                                                 new object[] { MemoryDumpUtil.ExcelFileName(), -4143,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                System.Reflection.Missing.Value,
                                                                1,
                                                                System.Reflection.Missing.Value,
                                                                System.Reflection.Missing.Value,
                                                                System.Reflection.Missing.Value,
                                                                System.Reflection.Missing.Value,
                                                                System.Reflection.Missing.Value});


                // Excel is shown only after the save succeeds, so the user sees the saved
                // workbook.
                excelObj.GetType().InvokeMember("Visible",
                                                System.Reflection.BindingFlags.SetProperty, null,
                                                excelObj, new object[] { true });
            }
            catch (Exception e)
            {
                // Any failure along the way falls back to pointing the user at the plain text
                // report.
                System.Windows.Forms.MessageBox.Show("See report in " + MemoryDumpUtil.TextFileName());
            }
        }

        /// <summary>
        /// The analysis is stopped under the user's name before the report is opened, so the file
        /// holds the final figures.
        /// </summary>
        private void StopMonitoring()
        {
            MemoryDumpUtil.StopMemoryAnalysis(UserName);
            OpenLogFileForViewing();
        }

        /// <summary>
        /// Clicking the stop glyph runs the same stop path as a second execution of the command.
        /// </summary>
        private void mStopMonitorGlyph_OnGlyphSelectionEvent(FreewayGlyphEventContext context)
        {
            FreewayGlyph glyph = context.Sender as FreewayGlyph;
            if (null != glyph)
            {
                RemoveAndUnAdviseGlyph();
                StopMonitoring();
            }
        }

        /// <summary>
        /// Each click records another set of statistics while monitoring keeps running.
        /// </summary>
        private void mTakeSnapShotGlyph_OnGlyphSelectionEvent(FreewayGlyphEventContext context)
        {
            MemoryDumpUtil.DumpMemoryStatistics("User");
        }

        public override bool Enabled
        {
            get
            {
                return (null != Application.ActiveDocument);
            }
        }

        public void OnEnd()
        {
        }

        #region DocumentEvents
        /// <summary>
        /// Handles when a document becomes active
        /// </summary>
        private void docEvents_OnDocumentEventActivated(DocumentEventContext context)
        {
            // Glyphs are shown after activation completes, and only while monitoring is running.
            if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After)
            {
                if (MemoryDumpUtil.MemoryMonitoringStarted() == true)
                {
                    if (mStopMonitorGlyph != null)
                    {
                        mStopMonitorGlyph.Show();
                    }

                    if (mTakeSnapShotGlyph != null)
                    {
                        mTakeSnapShotGlyph.Show();
                    }

                }
            }
        }

        /// <summary>
        /// Handles when a document is deactivated
        /// </summary>
        private void docEvents_OnDocumentEventDeactivated(DocumentEventContext context)
        {
            // Glyphs are hidden before the document goes inactive; the stop glyph must exist, and
            // the snapshot glyph is hidden only inside that check.
            if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.Before)
            {
                if ((mStopMonitorGlyph != null) &&
                    (MemoryDumpUtil.MemoryMonitoringStarted() == true))
                {
                    mStopMonitorGlyph.Hide();

                    if (mTakeSnapShotGlyph != null)
                    {
                        mTakeSnapShotGlyph.Hide();
                    }
                }
            }
        }

        private void docEvents_OnDocumentEventClosed(DocumentEventContext context)
        {
            // Closing hides the glyphs in the same way but leaves them and the monitoring in
            // place, so they can be shown again when another document is activated.
            if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.Before)
            {
                if ((mStopMonitorGlyph != null) &&
                    (MemoryDumpUtil.MemoryMonitoringStarted() == true))
                {
                    mStopMonitorGlyph.Hide();

                    if (mTakeSnapShotGlyph != null)
                    {
                        mTakeSnapShotGlyph.Hide();
                    }
                }
            }
        }
        #endregion

    }
}
