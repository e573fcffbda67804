/*
 * Keeps one SnapBar per model document and shows or hides the bar of the active document in
 * response to document, sheet and environment events. The constructor subscribes the handlers and
 * stores the application in a static field, so the static getters work only after an instance
 * exists. A bar is created when its document is first activated, shown on activation, hidden on
 * deactivation, and hidden, terminated and removed when the document closes. A shared enabled flag
 * gates every show and hide, and slider changes from a shown bar are raised again through the
 * static OnSnapValueUpdated event.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.OverlayControls.ScaleBar;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
using Autodesk.Catalyst.Components.Framework.Events;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class SnapBarManager
    {
        public SnapBarManager(Catalyst.Components.Framework.Objects.Application application)
        {
            // This field is static, so building a second manager replaces the application that
            // every static member reads and adds a second set of handlers.
            mApplication = application;
            DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;

            documentEvents.OnDocumentEventOpened += new DocumentOpenEventContextHandler(OnDocumentEventOpened);
            documentEvents.OnDocumentEventClosed += new DocumentEventContextHandler(OnDocumentEventClosed);
            documentEvents.OnDocumentEventActivated += new DocumentEventContextHandler(OnDocumentEventActivated);
            documentEvents.OnDocumentEventDeactivated += new DocumentEventContextHandler(OnDocumentEventDeactivated);

            WindowEvents winEvents = mApplication.EventManager.WindowEvents;

            PlugIns.Objects.FreewayDocument.SheetEvent += new PlugIns.Objects.SheetEventHandler(FreewayDocument_SheetEvent);

            mApplication.ApplicationEvents.OnEnvironmentChanged += new ApplicationEventContextHandler(OnEnvironmentChanged);

            // The manager listens to its own static enable event: the IsEnabled setter raises it,
            // and this handler is what shows or hides the bar and stores the new flag.
            OnSnapBarEnableChanged += new SnapBarEnableChangedHandler(SnapBarManager_OnSnapBarEnableChanged);
        }

        ~SnapBarManager()
        {
            DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;

            // Each handler is removed with a new delegate to the same method, which delegate
            // equality matches against the one added in the constructor.
            documentEvents.OnDocumentEventOpened -= new DocumentOpenEventContextHandler(OnDocumentEventOpened);
            documentEvents.OnDocumentEventClosed -= new DocumentEventContextHandler(OnDocumentEventClosed);
            documentEvents.OnDocumentEventActivated -= new DocumentEventContextHandler(OnDocumentEventActivated);
            documentEvents.OnDocumentEventDeactivated -= new DocumentEventContextHandler(OnDocumentEventDeactivated);
            WindowEvents winEvents = mApplication.EventManager.WindowEvents;

            mApplication.ApplicationEvents.OnEnvironmentChanged -= new ApplicationEventContextHandler(OnEnvironmentChanged);

            PlugIns.Objects.FreewayDocument.SheetEvent -= new PlugIns.Objects.SheetEventHandler(FreewayDocument_SheetEvent);

            OnSnapBarEnableChanged -= new SnapBarEnableChangedHandler(SnapBarManager_OnSnapBarEnableChanged);
        }

        public static bool IsEnabled
        {
            get
            {
                return mIsEnabled;
            }
            // The setter only raises OnSnapBarEnableChanged when the value differs and does not
            // store it. The handler stores it only when the active document is a ModelDocument
            // with a registered bar; otherwise IsEnabled keeps its old value.
            set
            {
                if (value != mIsEnabled)
                {
                    OnSnapBarEnableChanged(value);
                }
            }
        }
        /// <summary>
        /// This method provides a way to retrive the Current World Snap Distance
        /// of the snap bar belonging to the active document.
        /// </summary>
        public static double GetCurrentWorldSnapValue()
        {
            // Returns 0.0 when no bar is registered for the active document, for example before
            // that document has been activated.
            double retVal = 0.0;

            ModelDocument mdoc = mApplication.ActiveDocument as ModelDocument;

            // If the active document is not a ModelDocument, mdoc is null, and ContainsKey would throw
            // ArgumentNullException for a null key, so a null mdoc returns zero, as in the other static getters.
            if (mdoc != null && mRulerDictionary.ContainsKey(mdoc))
            {
                SnapBar snap = null;
                mRulerDictionary.TryGetValue(mdoc, out snap);
                retVal = snap.GetCurrentWorldSnapDist();
            }

            return retVal;
        }

        public static double GetSmallestDivisionValue()
        {
            // Uses the same lookup as GetCurrentWorldSnapValue and returns the bar's smallest
            // division distance, or 0.0 when there is no bar.
            double retVal = 0.0;

            ModelDocument mdoc = mApplication.ActiveDocument as ModelDocument;

            if (mdoc != null && mRulerDictionary.ContainsKey(mdoc))
            {
                SnapBar snap = null;
                mRulerDictionary.TryGetValue(mdoc, out snap);
                retVal = snap.GetSmallestDivisionDist();
            }

            return retVal;
        }
        /// <summary>
        /// This method provides a way to retrive the Length of the Scalebar for 
        /// the number of pixels specified.
        /// </summary>
        /// <param name="pixels">The number of pixels</param>
        /// <returns>The Length for the specified the number of pixels</returns>
        public static double GetScaleLengthForPixelLength(double pixels)
        {
            double retValue = 0.0;

            ModelDocument mdoc = mApplication.ActiveDocument as ModelDocument;

            if (mdoc != null && mRulerDictionary.ContainsKey(mdoc))
            {
                SnapBar snap = null;
                mRulerDictionary.TryGetValue(mdoc, out snap);
                // Multiplies world length per pixel by the pixel count: a scale interval of 10
                // units over 50 pixels gives 10 / 50 * 25 = 5 units for 25 pixels.
                retValue = (snap.ScaleInterval.length / snap.PixelInterval.length) * pixels;
            }

            return retValue;
        }

        private void OnDocumentEventOpened(DocumentOpenEventContext context)
        {
        }

        private void OnDocumentEventClosed(DocumentEventContext context)
        {
            // Closing hides the bar first, which also removes the slider handler, then terminates
            // it and drops the entry, so the next activation of that document gets a new bar.
            ModelDocument doc = context.Document as ModelDocument;

            if (mRulerDictionary.ContainsKey(doc))
            {
                SnapBar snap = null;
                mRulerDictionary.TryGetValue(doc, out snap);

                DeactivateSnapbar(snap);

                snap.Terminate();

                mRulerDictionary.Remove(doc);
            }
        }

        private void OnDocumentEventActivated(DocumentEventContext context)
        {
            // Only the After phase is handled, so the document is already active when
            // ActivateSnapbar runs; the bar is looked up, or created and registered on first
            // activation.
            if (context.Timing == Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After)
            {
                ModelDocument doc = context.Document as ModelDocument;

                SnapBar snapbar = null;

                if (mRulerDictionary.ContainsKey(doc))
                {
                    mRulerDictionary.TryGetValue(doc, out snapbar);
                }
                else
                {
                    snapbar = new SnapBar(mApplication);
                    mRulerDictionary.Add(doc, snapbar);
                }

                ViewSettings viewSettings = ((IFreewayApplication)mApplication).FreewayViewSettings as ViewSettings;
                // Syncing IsEnabled with the view setting may raise the enable event for the
                // active document's bar; ActivateSnapbar afterwards does nothing if the flag is
                // off or the bar is already showing.
                IsEnabled = viewSettings.ShowSnapBar;

                ActivateSnapbar(snapbar);
            }
        }

        private void OnDocumentEventDeactivated(DocumentEventContext context)
        {
            // Handled in the Before phase, while the document being deactivated is still the one
            // whose bar is showing.
            if (context.Timing == Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.Before)
            {
                ModelDocument doc = context.Document as ModelDocument;

                if (mRulerDictionary.ContainsKey(doc))
                {
                    SnapBar snapbar = null;
                    mRulerDictionary.TryGetValue(doc, out snapbar);
                    DeactivateSnapbar(snapbar);
                }
            }
        }

        private void OnWindowEventWindowStateChanged(WindowEventContext ctx)
        {
            if (ctx.Document == null || ctx.Window == null)
                return;

            ModelDocument doc = ctx.Document as ModelDocument;

            SnapBar snapbar = null;

            if (mRulerDictionary.ContainsKey(doc))
            {
                mRulerDictionary.TryGetValue(doc, out snapbar);
            }

            if (snapbar != null)
            {
                // Maximized and Normal behave alike: for the active document the bar's scale is
                // refreshed if it is showing, or the bar is shown if not. Minimizing hides the bar
                // whatever document is active.
                switch (ctx.Window.MDIChild.WindowState)
                {
                    case System.Windows.Forms.FormWindowState.Maximized:
                        {
                            if (ctx.Document == mApplication.ActiveDocument)
                            {
                                if (snapbar.IsShowing())
                                {
                                    snapbar.UpdateScale();
                                }
                                else
                                {
                                    ActivateSnapbar(snapbar);
                                }
                            }
                        }
                        break;
                    case System.Windows.Forms.FormWindowState.Minimized:
                        {
                            DeactivateSnapbar(snapbar);
                        }
                        break;
                    case System.Windows.Forms.FormWindowState.Normal:
                        {
                            if (ctx.Document == mApplication.ActiveDocument)
                            {
                                if (snapbar.IsShowing())
                                {
                                    snapbar.UpdateScale();
                                }
                                else
                                {
                                    ActivateSnapbar(snapbar);
                                }
                            }
                        }
                        break;
                }
            }
        }
 
        void FreewayDocument_SheetEvent(PlugIns.Objects.FreewayDocument freewayDoc, ModelSheet modelSheet, PlugIns.Objects.SheetOperationType operationType)
        {
            SnapBar snapbar = null;

            if (mRulerDictionary.ContainsKey(freewayDoc))
            {
                mRulerDictionary.TryGetValue(freewayDoc, out snapbar);
            }

            if (snapbar != null)
            {
                // A 2D model sheet hides the document's bar and any other sheet shows it; the
                // operation type is not consulted.
                if (modelSheet is ModelSheet2D)
                {
                    DeactivateSnapbar(snapbar);
                }
                else
                {
                    ActivateSnapbar(snapbar);                    
                }
            }
        }

        public void OnEnvironmentChanged(Catalyst.Components.Framework.Events.ApplicationEventContext context)
        {
            if (context != null && mApplication.ActiveDocument != null)
            {
                PlugIns.Objects.FreewayDocument freewayDoc = mApplication.ActiveDocument as PlugIns.Objects.FreewayDocument;
                
                SnapBar snapbar = null;

                if (mRulerDictionary.ContainsKey(freewayDoc))
                {
                    mRulerDictionary.TryGetValue(freewayDoc, out snapbar);
                }

                //only show/hide the snapbar in drawings
                Freeway.Components.Application.Objects.Application app = mApplication as Freeway.Components.Application.Objects.Application;
                // This handler only hides: in a 2D environment the active document's bar is
                // hidden, and nothing here shows it again when the environment changes back.
                if (snapbar != null && app != null && app.EnvironmentManager.IsEnvironment2D)
                {
                    DeactivateSnapbar(snapbar);
                }
            }
        }

        private void SnapBarManager_OnSnapBarEnableChanged(bool bEnabled)
        {
            ModelDocument doc = mApplication.ActiveDocument as ModelDocument;

            if (doc == null)
                return;

            SnapBar snapbar = null;
            bool success = false;
            if (mRulerDictionary.ContainsKey(doc))
            {
                success = mRulerDictionary.TryGetValue(doc, out snapbar);
            }

            if (success == false || snapbar == null)
                return;

            // The order matters because Activate and Deactivate both check IsEnabled: the flag is
            // set to true before showing, and set to false only after hiding, otherwise the hide
            // would be skipped.
            if (bEnabled)
            {
                mIsEnabled = true;
                ActivateSnapbar(snapbar);
            }
            else
            {
                DeactivateSnapbar(snapbar);
                mIsEnabled = false;
            }
        }
        
        private void ActivateSnapbar(SnapBar snapbar)
        { 
            // The bar is shown and the slider handler subscribed together, only when a hidden bar
            // becomes shown. DeactivateSnapbar unsubscribes only when a shown bar becomes hidden,
            // so each shown bar carries one slider handler and raises no duplicate notifications.
            if (IsEnabled && snapbar != null && snapbar.IsShowing() == false) 
            {
                snapbar.Show();
                snapbar.OnSliderValueUpdated += new OnSliderValueUpdatedScaleBarEventHandler(OnSliderValueUpdated);
            }
        }

        private void DeactivateSnapbar(SnapBar snapbar)
        {
            if (IsEnabled && snapbar != null && snapbar.IsShowing())
            {
                snapbar.OnSliderValueUpdated -= new OnSliderValueUpdatedScaleBarEventHandler(OnSliderValueUpdated);
                snapbar.Hide();
            }
        }

        private void OnSliderValueUpdated(ScaleBarEventContext context)
        {
            if (context != null)
            {
                FireSnapValueUpdated(context);
            }
        }

        protected void FireSnapValueUpdated(ScaleBarEventContext context)
        {
            // Passes the slider change on to static subscribers with the document, world value and
            // screen value; nothing is raised when there are no subscribers.
            if (OnSnapValueUpdated != null)
            {
                OnSnapValueUpdated(context.Document as ModelDocument, context.WorldVal, context.ScreenVal);
            }
        }

        public static event SnapBarEventContextHandler OnSnapValueUpdated;
        public static event SnapBarEnableChangedHandler OnSnapBarEnableChanged;
        private static Catalyst.Components.Framework.Objects.Application mApplication = null;
        /// <summary>
        /// Holds one bar per document and is shared by every static member; entries are added on
        /// activation and removed on close.
        /// </summary>
        private static Dictionary<ModelDocument, SnapBar> mRulerDictionary = new Dictionary<ModelDocument, SnapBar>();
        /// <summary>
        /// Starts true, so bars show on first activation unless the view setting turns them off at
        /// that point.
        /// </summary>
        private static bool mIsEnabled = true;
    }
}
