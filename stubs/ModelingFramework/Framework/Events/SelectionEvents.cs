// Stand-in for the modelling framework: the selection events of the application. The selection
// modes in effect form a stack; the highlight and selection adorner queries go to the listeners in
// the order they were added.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public partial class SelectionEvents : Events
    {
        private readonly Stack<SelectionMode> mSelectionModes = new Stack<SelectionMode>();
        private SelectionEventQueryAdornerHandler mQueryHighlightAdorner;
        private SelectionEventQueryAdornerHandler mQuerySelectionAdorner;

        public SelectionEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-Selection"; }
        }

        /// <summary>The selection mode in effect (the last pushed), or the application service's default.</summary>
        public SelectionMode SelectionMode
        {
            get { return mSelectionModes.Count == 0 ? Application.ServiceManager.ApplicationService.DefaultSelectionMode : mSelectionModes.Peek(); }
        }

        /// <summary>Raised when the selection mode or its filters change.</summary>
        public event SelectionModeEventContextHandler OnSelectionModeChanged;

        public void PushSelectionMode(SelectionMode mode)
        {
            FireSelectionModeChanged(Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.Before);
            mSelectionModes.Push(mode);
            FireSelectionModeChanged(Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After);
        }

        public void PopSelectionMode()
        {
            FireSelectionModeChanged(Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.Before);
            mSelectionModes.Pop();
            FireSelectionModeChanged(Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After);
        }

        /// <summary>Tells the listeners that the selection mode in effect changes (Before) or changed (After).</summary>
        private void FireSelectionModeChanged(Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming timing)
        {
            if (OnSelectionModeChanged != null && Enabled)
                OnSelectionModeChanged(new SelectionModeEventContext(SelectionModeChangedReason.SelectionModeChanged, timing));
        }

        public event SelectionEventQueryAdornerHandler OnSelectionEventQueryHighlightAdorner
        {
            add { mQueryHighlightAdorner = (SelectionEventQueryAdornerHandler)IncrementListeners(mQueryHighlightAdorner, value); }
            remove { mQueryHighlightAdorner = (SelectionEventQueryAdornerHandler)DecrementListeners(mQueryHighlightAdorner, value); }
        }

        public event SelectionEventQueryAdornerHandler OnSelectionEventQuerySelectionAdorner
        {
            add { mQuerySelectionAdorner = (SelectionEventQueryAdornerHandler)IncrementListeners(mQuerySelectionAdorner, value); }
            remove { mQuerySelectionAdorner = (SelectionEventQueryAdornerHandler)DecrementListeners(mQuerySelectionAdorner, value); }
        }

        public void FireQueryHighlightAdorner(SelectionEventQueryAdornerContext context)
        {
            if (mQueryHighlightAdorner != null && Enabled)
                mQueryHighlightAdorner(context);
        }

        public void FireQuerySelectionAdorner(SelectionEventQueryAdornerContext context)
        {
            if (mQuerySelectionAdorner != null && Enabled)
                mQuerySelectionAdorner(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }

        /// <summary>The selections being dragged, while a drag runs.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Components.Framework.Selections.Selection> DragTargets { get; } = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Framework.Selections.Selection>();
    }
}
