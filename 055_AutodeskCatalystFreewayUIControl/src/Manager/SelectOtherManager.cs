using System.Drawing;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Manager
{
    /// <summary>
    /// Owns the select-other glyph: a pick in the model window opens it at the cursor, for that pick,
    /// when its fly-out has something to offer; clearing or dropping the selection closes it.
    /// </summary>
    public class SelectOtherManager
    {
        private const string SelectOtherGlyphID = "SelectOther";

        private static bool sIsOperationAllowed = true;

        private Application mApplication;
        private SelOtherGlyph mSelOtherGlyph;
        private Point mCurPos;

        public SelectOtherManager(Application application)
        {
            mApplication = application;
            mSelOtherGlyph = new SelOtherGlyph(application, new FreewayGlyphStruct(SelectOtherGlyphID, FreewayResource.Q_Mark, GlyphPositionEnum.eSingle), 0);

            SelectionEvents selectionEvents = mApplication.EventManager.SelectionEvents;
            selectionEvents.OnSelectionEventSelect += SelectionEvents_OnSelectionEventSelect;
            selectionEvents.OnSelectionEventUnSelect += SelectionEvents_OnSelectionEventUnSelect;
            selectionEvents.OnSelectionEventSelectEmpty += SelectionEvents_OnSelectionEventUnSelect;
        }

        /// <summary>
        /// Commands that move things under the cursor (a paste) turn the glyph off while they run.
        /// </summary>
        public static bool IsOperationAllowed
        {
            get { return sIsOperationAllowed; }
            set { sIsOperationAllowed = value; }
        }

        public SelOtherGlyph SelOtherGlyph
        {
            get { return mSelOtherGlyph; }
        }

        /// <summary>
        /// Where (in the window) the pick the glyph was opened for was made.
        /// </summary>
        public Point CurPos
        {
            get { return mCurPos; }
        }

        public void DestroyControls()
        {
            SelectionEvents selectionEvents = mApplication.EventManager.SelectionEvents;
            selectionEvents.OnSelectionEventSelect -= SelectionEvents_OnSelectionEventSelect;
            selectionEvents.OnSelectionEventUnSelect -= SelectionEvents_OnSelectionEventUnSelect;
            selectionEvents.OnSelectionEventSelectEmpty -= SelectionEvents_OnSelectionEventUnSelect;
            mSelOtherGlyph.Hide();
            mSelOtherGlyph.Active = false;
        }

        /// <summary>
        /// Only a model pick made with the mouse opens the glyph, at the point of the pick.
        /// </summary>
        private void SelectionEvents_OnSelectionEventSelect(SelectionEventContext context)
        {
            ModelSelection seed = context.Selection as ModelSelection;
            if (!IsOperationAllowed || seed == null || context.MouseEventContext == null || context.MouseEventContext.MouseEventArgs == null)
            {
                return;
            }

            mSelOtherGlyph.Hide();
            mCurPos = context.MouseEventContext.MouseEventArgs.Location;
            mSelOtherGlyph.ModelSelection = seed;
            if (mSelOtherGlyph.IsAllowed())
            {
                mSelOtherGlyph.Active = true;
                mSelOtherGlyph.Center = mCurPos;
                mSelOtherGlyph.Show();
            }
        }

        private void SelectionEvents_OnSelectionEventUnSelect(SelectionEventContext context)
        {
            mSelOtherGlyph.Hide();
        }
    }
}
