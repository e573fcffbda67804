using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Display.Events
{
    /// <summary>
    /// Class for communicating Scene events.
    /// </summary>
    public class SceneEventContext
        : DisplayEventContext
    {
        #region Constructors

        public SceneEventContext(Scene.Scene scene, object trigger)
        {
            // The scene and trigger are stored as given, and null is accepted.
            mScene = scene;

            mTrigger = trigger;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// A reference to the underlying object for which this context was
        /// created.
        /// </summary>
        public Scene.Scene Scene { get { return mScene; } }

        /// <summary>
        /// The object that triggered the event.
        /// </summary>
        public object Trigger { get { return mTrigger; } }

        #endregion

        #region Member Variables

        Scene.Scene mScene;

        object mTrigger;

        #endregion
    }
}
