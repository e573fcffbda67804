using System;
using System.Linq;
using System.ComponentModel;

namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// Wraps a BackgroundWorker. Subclasses override the virtual hooks and outside callers
    /// subscribe to the events; at every step the hook runs before the event.
    /// </summary>
    public class AsyncProcess : IProcessable, IDisposable
    {
        private BackgroundWorker worker = new BackgroundWorker();
        #region Worker Handlers

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            internalDoAsyncProcess(sender, e);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            internalWorkerRunWorkerCompleted(sender, e);
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            internalWorkerProgressChanged(sender, e);
        }

        #endregion

        #region Internal Processes

        /// <summary>
        /// Runs on the worker thread. The hook runs first, then the DoProcess subscribers, all
        /// sharing e, so any of them can set e.Result or e.Cancel.
        /// </summary>
        private void internalDoAsyncProcess(object sender, DoWorkEventArgs e)
        {
            DoAsyncProcess(e);

            if (_doProcess != null)
                _doProcess(this, e);
        }

        /// <summary>
        /// The hook receives new args with Cancelled always false and a null Result after an error
        /// or cancellation. ProcessCompleted subscribers get the worker's original args, where
        /// reading Result after an error or cancellation throws.
        /// </summary>
        private void internalWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
                OnProcessCompleted(new RunWorkerCompletedEventArgs(null, e.Error, false));
            else
                OnProcessCompleted(new RunWorkerCompletedEventArgs(e.Result, e.Error, false));

            if (_processCompleted != null)
                _processCompleted(this, e);
        }

        private void internalWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e);

            if (_progressChanged != null)
                _progressChanged(this, e);
        }

        /// <summary>
        /// ProcessStarted fires on the calling thread before the worker starts.
        /// </summary>
        private void internalProcessStarted()
        {
            OnProcessStarted();

            if (_processStarted != null)
                _processStarted(this, new EventArgs());
        }

        #endregion

        #region Virtual Methods
        //What ever you want to do?!?
        protected virtual void DoAsyncProcess(DoWorkEventArgs e) { }

        //You may want to enable/disable some components in this method in derived classes (e.g. toolbar button)
        protected virtual void OnProcessStarted() { }
        // if Worker Supports Progress Changed
        protected virtual void OnProgressChanged(ProgressChangedEventArgs e) { }
        protected virtual void OnProcessCompleted(RunWorkerCompletedEventArgs e) { }
        #endregion

        /// <summary>
        /// Empty rather than null until SetName or SetDescription is called.
        /// </summary>
        private string name = string.Empty;
        private string description = string.Empty;

        public AsyncProcess()
        {
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        #region Implementation of IProcessable

        public void SetName(string name)
        {
            this.name = name;
        }

        public void SetDescription(string description)
        {
            this.description = description;
        }

        /// <summary>
        /// Set this before RunAsync. Without it, CancelAsync throws InvalidOperationException.
        /// </summary>
        public void SetSupportsCancelation(bool supportsCancelation)
        {
            worker.WorkerSupportsCancellation = supportsCancelation;
        }

        /// <summary>
        /// Without it, ReportProgress throws InvalidOperationException and no progress events are
        /// raised.
        /// </summary>
        public void SetReportsProgress(bool reportsProgress)
        {
            worker.WorkerReportsProgress = reportsProgress;
        }

        #endregion

        #region Process Events
        private EventHandler _processStarted;
        public event EventHandler ProcessStarted
        {
            add { _processStarted += value; }
            remove { _processStarted -= value; }
        }

        private DoWorkEventHandler _doProcess;
        public event DoWorkEventHandler DoProcess
        {
            add { _doProcess += value; }
            remove { _doProcess -= value; }
        }

        private RunWorkerCompletedEventHandler _processCompleted;
        public event RunWorkerCompletedEventHandler ProcessCompleted
        {
            add { _processCompleted += value; }
            remove { _processCompleted -= value; }
        }

        private ProgressChangedEventHandler _progressChanged;
        public event ProgressChangedEventHandler ProgressChanged
        {
            add { _progressChanged += value; }
            remove { _progressChanged -= value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// ProcessStarted has already fired when RunWorkerAsync throws InvalidOperationException
        /// because the worker is still busy.
        /// </summary>
        public void RunAsync()
        {
            internalProcessStarted();
            worker.RunWorkerAsync();
        }

        public void RunAsync(object argument)
        {
            internalProcessStarted();
            worker.RunWorkerAsync(argument);
        }

        /// <summary>
        /// Only sets CancellationPending. The work has to poll it and set e.Cancel itself.
        /// </summary>
        public void CancelAsync()
        {
            worker.CancelAsync();
        }

        /// <summary>
        /// Progress handlers run through the worker's captured synchronization context, which is
        /// the dispatcher when the process was started from the WPF UI thread.
        /// </summary>
        public void ReportProgress(int percentProgress)
        {
            worker.ReportProgress(percentProgress);
        }

        #endregion

        #region Public Properties

        public bool CancellationPending
        {
            get { return worker.CancellationPending; }
        }

        public bool IsBusy
        {
            get { return worker.IsBusy; }
        }

        public bool ReportsProgress
        {
            get { return worker.WorkerReportsProgress; }
        }

        public bool SupportsCancelation
        {
            get { return worker.WorkerSupportsCancellation; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }
        #endregion

        #region IDisposable Members

        // Track whether Dispose has been called.
        private bool disposed = false;

        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the 
        // runtime from inside the finalizer and you should not reference 
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing && worker != null)
                {
                    // Removing newly created delegates works because delegates compare equal by
                    // target and method.
                    worker.DoWork -= new DoWorkEventHandler(worker_DoWork);
                    worker.ProgressChanged -= new ProgressChangedEventHandler(worker_ProgressChanged);
                    worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                    worker.Dispose();
                }
                // Note disposing has been done.
                disposed = true;
            }
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~AsyncProcess()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
        #endregion
    }
}
