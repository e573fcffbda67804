/*
 * Presents a status bar progress bar through ISupportForProgressBar. The constructor gets the
 * application, keeps the status bar proxy and builds the progress bar hidden, with a range of 0 to
 * 100 and no cancel button, then listens for its cancel button. Setting Visible starts or stops an
 * animated busy cursor on the active document. It then, through the dispatcher, tells the status
 * bar proxy to show or hide the bar, resetting it when shown. Current writes are capped at the
 * maximum. Pressing cancel raises canceled and then ended progress bar events, and Dispose removes
 * the cancel listener.
 */
using Autodesk.Catalyst.Components.Controls.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.UI.Common.Utility;
using Autodesk.Catalyst.UI.Hosts.Services;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Threading;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
    public class StandardHostSupportForProgressBarProxy : ISupportForProgressBar, IDisposable
    {
        StatusBarTraySource mProgressBarTraySource = null;
        ProgressBarSource mProgressBarSource = null;
        StandardHostSupportForStatusBarProxy mStatusbarProxy = null;
        Autodesk.Catalyst.Components.Framework.Objects.Application mApplication = null;
        int m_nStep = 1;
        /// <summary>
        /// Created on the first Visible assignment and bound to the active document at each later
        /// one, so it follows the document that is active at that time.
        /// </summary>
        private Autodesk.Catalyst.UI.Common.Utility.AnimatedBusyCursor mBusyCursor;

        public StandardHostSupportForProgressBarProxy(StandardHostSupportForStatusBarProxy statusbarProxy)
        {
            HostGlobals.GetHostApplicationProxy();
            mApplication = StandardHostApplicationProxy.Application;
            mStatusbarProxy = statusbarProxy;
            CreateProgressBar();
        }

        private void DetachEvents()
        {
            // Mirrors the subscription made in CreateProgressBar; called only from Dispose(true).
            mProgressBarSource.CancelButtonPressed -= OnCancelProgressBar;
        }

        public StatusBarTraySource GetProgressBarTraySource()
        {
            return (mProgressBarTraySource);
        }

        public virtual bool GetEnabled(IControl control)
        {
            return (mProgressBarSource.IsEnabled);
        }

        public virtual void SetEnabled(IControl control, bool bEnabled)
        {
            mProgressBarSource.IsEnabled = bEnabled;
        }

        public virtual bool GetVisible(IControl control)
        {
            return (mProgressBarSource.IsVisible);
        }

        public virtual void SetVisible(IControl control, bool bVisibled)
        {
            mProgressBarSource.IsVisible = bVisibled;
        }

        /// <summary>
        /// The control argument is ignored by these accessors; text lives on the status bar proxy,
        /// not on the progress bar.
        /// </summary>
        public virtual string GetText(IControl control)
        {
            return mStatusbarProxy.Text;
        }

        public virtual void SetText(IControl control, string text)
        {
            mStatusbarProxy.Text = text;
        }

        public virtual void SetIcon(IControl control, Icon icon)
        {
            //not support
        }

        public virtual bool Visible
        {
            // Always reports true, whatever was last assigned.
            get
            {
                return (true);
            }

            set
            {
                if (mBusyCursor == null)
                {
                    HostGlobals.GetHostApplicationProxy();
                    mBusyCursor = new AnimatedBusyCursor(StandardHostApplicationProxy.Application.ActiveDocument);
                }
                else
                {
                    HostGlobals.GetHostApplicationProxy();
                    mBusyCursor.ContextDocument = StandardHostApplicationProxy.Application.ActiveDocument;
                }

                if (value)
                {
                    mBusyCursor.Start();
                }
                else
                {
                    mBusyCursor.Stop();
                }

                // Invoke is synchronous, so the setter returns only after the status bar has been
                // updated at Loaded priority on the calling thread's dispatcher.
                Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Loaded, new UpdateHandler(UpdateProgressBarVisible), value);
            }
        }

        public virtual int Count
        {
            get
            {
                // The stored double is truncated to an int.
                return ((int)mProgressBarSource.MaximumValue);
            }

            set
            {
                mProgressBarSource.MaximumValue = value;
            }
        }

        public virtual int Current
        {
            get
            {
                return ((int)mProgressBarSource.CurrentValue);
            }

            set
            {
                // The int is boxed through UpdateHandler and unboxed in UpdateProgressBarCurrent,
                // which applies the cap.
                Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Loaded, new UpdateHandler(UpdateProgressBarCurrent), value);
            }
        }

        public virtual bool Cancelable
        {
            get
            {
                return (mProgressBarSource.HasCancelButton);
            }

            set
            {
                mProgressBarSource.HasCancelButton = value;
            }
        }

        public virtual void StepIt(int step)
        {
            // Reads the capped value and adds to it: with a maximum of 100, a current of 95 and a
            // step of 10, 105 is written and capped to 100; negative steps are not held at the
            // minimum.
            Current = Current + step;
        }

        public virtual void Reset()
        {
            ResetProgressBar();
        }

        /// <summary>
        /// The Contains checks stop the bar from being added twice or removed when absent; if the
        /// proxy or its status bar is null, nothing changes, including IsVisible.
        /// </summary>
        public void ToggleProgressbarVisible(bool e)
        {
            StandardHostSupportForStatusBarProxy xStatusbarProxy = mStatusbarProxy;
            if( xStatusbarProxy != null )
            {
                StatusBarSource xStatusbar = xStatusbarProxy.GetStatusbarSource();
                if( xStatusbar != null )
                {
                    if( e == true )
                    {
                        if( xStatusbar.Items.Contains( mProgressBarSource ) == false )
                        {
                            xStatusbar.Items.Add( mProgressBarSource );
                        }
                    }
                    else
                    {
                        if( xStatusbar.Items.Contains( mProgressBarSource ) == true )
                        {
                            xStatusbar.Items.Remove( mProgressBarSource );
                        }
                    }

                    mProgressBarSource.IsVisible = e;
                }
            }
        }

        private void CreateProgressBar()
        {
            mProgressBarSource = new ProgressBarSource();
            mProgressBarSource.Id = "ID_ProgressBarSource";
            mProgressBarSource.IsVisible = false;
            // ResetProgressBar reads mStatusbarProxy.Text, so the constructor has to store the
            // proxy before calling CreateProgressBar.
            ResetProgressBar();

            mProgressBarSource.CancelButtonPressed += OnCancelProgressBar;
        }

        private void ResetProgressBar()
        {
            mProgressBarSource.ShowText = true;
            mProgressBarSource.HasCancelButton = false;
            mProgressBarSource.MinimumValue = 0;
            mProgressBarSource.MaximumValue = 100;
            mProgressBarSource.CurrentValue = 0;
            // The operation text is copied at reset time; later SetText calls do not update it.
            mProgressBarSource.CurrentOperation = mStatusbarProxy.Text;
        }

        private void StepProgressBar(int step)
        {
            Current = Current + step;
        }

        /// <summary>
        /// The bar is neither hidden nor reset here; the canceled and ended events are raised only
        /// when the progress bar event group is registered.
        /// </summary>
        private void OnCancelProgressBar(object sender, EventArgs e)
        {
            //Events
            string xEventName = "Catalyst-Events-ProgressBar";
            ProgressBarEvents xProgressbarEvents = (ProgressBarEvents)mApplication.EventManager[xEventName];
            if (null != xProgressbarEvents)
            {
                ProgressBarCanceledEventContext xEventContext = new ProgressBarCanceledEventContext(this, EventTiming.During);
                xProgressbarEvents.FireProgressBarCanceled(xEventContext);

                ProgressBarEndedEventContext xEventContext2 = new ProgressBarEndedEventContext(this, EventTiming.During);
                xProgressbarEvents.FireProgressBarEnded(xEventContext2);
            }
        }

        private void UpdateProgressBarCurrent(object current)
        {
            // Example: with a maximum of 100, a value of 150 is shown as 100; values below the
            // minimum are passed through unchanged.
            double current_tmp = (int)current;
            if (mProgressBarSource.MaximumValue < current_tmp)
            {
                mProgressBarSource.CurrentValue = mProgressBarSource.MaximumValue;
            }
            else
            {
                mProgressBarSource.CurrentValue = current_tmp;
            }
        }

        private void UpdateProgressBarVisible(object visible)
        {
            bool protected_visible = (bool)visible;
            mStatusbarProxy.ShowProgressBar(protected_visible);
            // Resetting after each show returns the range to 0 to 100 and removes the cancel
            // button, so Count and Cancelable set before Visible is set to true are overwritten.
            if (protected_visible == true)
            {
                ResetProgressBar();
            }
        }

        private delegate void UpdateHandler(object current);

        /// <summary>
        /// Only the disposing path does any work; a call with false does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachEvents();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
