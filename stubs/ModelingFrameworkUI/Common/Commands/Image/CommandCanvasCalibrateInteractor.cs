// Stand-in for the modelling framework's user interface layer: the interaction that calibrates an
// image: three points are picked on it, then a length is typed in its edit control (the picking and
// the control are the host's).
using System.Drawing;
using Autodesk.Catalyst.Components.Core.GraphicsSystem;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.Commands.Image
{
    public class CommandCanvasCalibrateInteractor : Interactor
    {
        public enum CommandState
        {
            Point1,
            Point2,
            Point3,
            Complete,
        }

        /// <summary>The value shown in the edit control.</summary>
        protected string mCurrentValue;

        public CommandCanvasCalibrateInteractor(Application application, Document document, Command command, Graphics2DResource canvas)
            : base(command)
        {
            Application = application;
            Document = document;
            Canvas = canvas;
        }

        public Application Application { get; private set; }

        public Document Document { get; private set; }

        public Graphics2DResource Canvas { get; private set; }

        public CommandState State { get; set; }

        /// <summary>The three points are picked: the length is asked for at the point.</summary>
        public virtual void ShowEditControl(Point point)
        {
            State = CommandState.Complete;
        }
    }
}
