using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Scene.Resolve;

namespace Autodesk.Catalyst.Components.Display.Events
{
    /// <summary>
    /// View Event Context which hold View data
    /// when firing an event
    /// </summary>
    /// <see cref="Autodesk.Catalyst.Components.Display.Events.DisplayEvents"/> 
    public class ViewEventContext : DisplayEventContext
    {
        private View mView;

        /// <summary>
        /// The view is stored as given, and null is not checked.
        /// </summary>
        public ViewEventContext( View view )
        {
            mView = view;
        }

        public View View
        {
            get { return mView; }
        }
    }
}
