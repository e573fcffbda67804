// Stand-in for the modelling framework: the events of the in-place text editor; the editor raises
// them through the Fire methods.
using System;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class InPlaceEditEvents
    {
        public event Action<InPlaceEditShowEventContext> OnInPlaceEditShow;
        public event Action<InPlaceEditEventContext> OnInPlaceEditHide;
        public event Action<InPlaceEditEventContext> OnInPlaceEditChangeStyle;
        public event Action<InplaceEditChangeTextEventContext> OnInPlaceEditChangeText;
        public event Action<InPlaceEditSizeChangedEventContext> OnInPlaceEditSizeChanged;

        public void FireInPlaceEditShow(InPlaceEditShowEventContext context)
        {
            Fire(OnInPlaceEditShow, context);
        }

        public void FireInPlaceEditChangeText(InplaceEditChangeTextEventContext context)
        {
            Fire(OnInPlaceEditChangeText, context);
        }

        public void FireInPlaceEditSizeChanged(InPlaceEditSizeChangedEventContext context)
        {
            Fire(OnInPlaceEditSizeChanged, context);
        }

        private static void Fire<T>(Action<T> handler, T context)
        {
            if (handler != null)
                handler(context);
        }
    }
}
