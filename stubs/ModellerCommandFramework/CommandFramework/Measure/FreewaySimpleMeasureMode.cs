// Stand-in for the modeller's command layer: the simple measure mode, one per application, that
// measures what the user points at while a command or the document runs it; it tells its user
// when measuring stops.
using System;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Measure
{
    public class FreewaySimpleMeasureMode
    {
        private static FreewaySimpleMeasureMode mInstance;
        private readonly Application mApplication;

        private FreewaySimpleMeasureMode(Application application)
        {
            mApplication = application;
        }

        /// <summary>The measure mode of the application, started when first asked for.</summary>
        public static FreewaySimpleMeasureMode Instance(Application application)
        {
            if (mInstance == null || mInstance.mApplication != application)
                mInstance = new FreewaySimpleMeasureMode(application);
            return mInstance;
        }

        /// <summary>Whether a command started the measure mode (it then ends with the command).</summary>
        public bool mbStartFrCmd;

        /// <summary>Measuring has stopped.</summary>
        public event EventHandler OnMeasureTerminated;

        /// <summary>Stops the running measure mode, if any (a new document, a sheet switch).</summary>
        public static void DeActivateMeasureMode()
        {
            FreewaySimpleMeasureMode running = mInstance;
            mInstance = null;
            if (running != null && running.OnMeasureTerminated != null)
                running.OnMeasureTerminated(running, EventArgs.Empty);
        }
    }
}
