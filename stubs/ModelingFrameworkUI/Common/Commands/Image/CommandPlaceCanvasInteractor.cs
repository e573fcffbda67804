// Stand-in for the modelling framework's user interface layer: the interaction that places an image
// (canvas) in the model and then lets it be edited; Escape cancels it. It takes keys only while its
// document is the active one. The placing itself (dragging the image in the window) is the host's.
using Keys = System.Windows.Forms.Keys;
using Autodesk.Catalyst.Components.Core.GraphicsSystem;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public class CommandPlaceCanvasInteractor : Interactor
    {
        public enum CommandState
        {
            Place,
            Edit,
            Complete,
            CommandCanceled,
        }

        public CommandPlaceCanvasInteractor(Application application, Document document, Command command)
            : base(command)
        {
            Application = application;
            Document = document;
        }

        public Application Application { get; private set; }

        public Document Document { get; private set; }

        public CommandState State { get; set; }

        /// <summary>The image being placed or edited.</summary>
        public Graphics2DResource Image { get; set; }

        /// <summary>The image is placed: it is shown and can be edited.</summary>
        public virtual void BeginEditImage()
        {
            State = CommandState.Edit;
            if (Image != null)
                Image.Visible = true;
        }

        public override void OnBegin()
        {
            base.OnBegin();
            Application.EventManager.KeyboardEvents.OnKeyboardEventKeyDown += keyboardEvents_OnKeyDownInDocument;
        }

        public override void OnEnd(ReasonsForEnding reason)
        {
            Application.EventManager.KeyboardEvents.OnKeyboardEventKeyDown -= keyboardEvents_OnKeyDownInDocument;
            base.OnEnd(reason);
        }

        /// <summary>A key pressed in a document's window goes to the key handler only while this interactor's document is the active one.</summary>
        void keyboardEvents_OnKeyDownInDocument(KeyboardEventContext context)
        {
            if (Application.ActiveDocument == Document)
                keyboardEvents_OnKeyboardEventKeyDown(context);
        }

        protected virtual void keyboardEvents_OnKeyboardEventKeyDown(KeyboardEventContext context)
        {
            if (!context.Handled && context.KeyEventArgs.KeyCode == Keys.Escape)
            {
                context.Handled = true;
                State = CommandState.CommandCanceled;
                End(ReasonsForEnding.Cancelled);
            }
        }
    }
}
