/*
 * Event context holding a layer id fixed at construction and a progress-and-abort handler that
 * listeners can read or replace.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;

namespace Autodesk.Catalyst.Components.Display.Events
{
    /// <summary>
    /// Class defining the event context for RealisticRenderingProgress event.
    /// </summary>
    public class RealisticRenderingEventContext : DisplayEventContext
    {
        public RealisticRenderingEventContext(byte layerID)
        {
            mLayerID = layerID;
        }

        public byte LayerID
        {
            get { return mLayerID; }
        }

        /// <summary>
        /// The constructor never assigns this, so it stays null until a caller sets it.
        /// </summary>
        public IProgressAndAbortHandler Progress
        {
            get { return mProgressHandler; }
            set { mProgressHandler = value; }
        }

        private byte mLayerID;
        private IProgressAndAbortHandler mProgressHandler;
    }
}
