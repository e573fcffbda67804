/*
 * Base class for exporters: Publish wraps the subclass's OnPublish so that document redraws stay
 * suspended while publishing runs.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using FwApplication = Autodesk.Catalyst.Components.Framework.Objects.Application;


namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects
{
    public abstract class Publisher
    {
        #region Constructor

        public Publisher(FwApplication application)
        {
            mApplication = application;
        }

        #endregion


        #region Data Member Accessors

        public abstract string UniqueIdentifier { get; }
        public FwApplication Application { get { return mApplication; } }
        /// <summary>
        /// The "as" cast yields null when the active document is not a FreewayDocument, which
        /// ImagePublisher checks for before drawing.
        /// </summary>
        public FreewayDocument ActiveDocument { get { return Application.ActiveDocument as FreewayDocument; } }

        #endregion


        #region Public Member Functions

        /// <summary>
        /// Drawing is suspended before OnPublish runs and resumed in finally, so it resumes even
        /// when OnPublish throws.
        /// </summary>
        public void Publish(PublishOptions options)
        {
            Application.ActiveDocument.DrawSuspend();

            try
            {
                OnPublish(options);
            }

            finally
            {
                // The argument false is passed on every resume.
                Application.ActiveDocument.DrawResume(false);
            }
        }

        protected abstract void OnPublish(PublishOptions options);

        #endregion


        #region Private Members
        private FwApplication mApplication;
        #endregion
    }
}
