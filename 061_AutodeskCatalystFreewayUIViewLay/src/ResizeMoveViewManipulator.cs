using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// Manipulator the resize/move view command attaches to a selected drawing view. Only the most
    /// recent one is kept (mCurManipulator), so selecting the same view again reuses it.
    /// </summary>
    public class ResizeMoveViewManipulator : Manipulator
    {
        public static ResizeMoveViewManipulator mCurManipulator = null;

        private FreewayDrawingView mView;

        public ResizeMoveViewManipulator(FreewayDocument document, FreewayDrawingView view)
            : base(document)
        {
            mView = view;
        }

        /// <summary>
        /// The drawing view the manipulator moves and resizes.
        /// </summary>
        public FreewayDrawingView View
        {
            get { return mView; }
        }

        /// <summary>
        /// Mouse-move handler: the move cursor while a view of the pointed document carries the
        /// manipulator, the default cursor otherwise.
        /// </summary>
        public static void UpdateCursor(MouseEventContext context)
        {
            if (context == null || context.Document == null)
                return;
            if (mCurManipulator != null && context.Document.Equals(mCurManipulator.Document))
                Cursor.Current = Cursors.SizeAll;
            else
                Cursor.Current = Cursors.Default;
        }
    }
}
