// Stand-in for the modelling framework: a document's view window. It keeps the heads-up displays shown
// over it and draws them when it is drawn; its messages wait in its queue until it processes them.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Messages;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Window : IWindow
    {
        private readonly HeadsUpDisplays mHeadsUpDisplays = new HeadsUpDisplays();
        private readonly List<Message> mMessageQueue = new List<Message>();

        /// <summary>The client area of the window, in screen coordinates.</summary>
        public Rectangle ClientWindowRectangle { get; set; }

        /// <summary>The document the window shows.</summary>
        public Document Document { get; set; }

        /// <summary>The cursor shown over the window.</summary>
        public System.Windows.Forms.Cursor Cursor { get; set; }

        /// <summary>The control the view is drawn in (the main frame gives a new document's window one).</summary>
        public System.Windows.Forms.Control ClientWindow { get; set; }

        /// <summary>Gives the client area the size of the host frame it is put in.</summary>
        public void Resize(Size size)
        {
            ClientWindowRectangle = new Rectangle(ClientWindowRectangle.Location, size);
        }

        /// <summary>The window's view as an image of the size asked for (blank: the host's renderer draws nothing).</summary>
        public Bitmap DrawImage(int width, int height, DrawImageFlags flags)
        {
            return new Bitmap(width, height);
        }

        /// <summary>The size of the window's client area.</summary>
        public Size Size
        {
            get { return ClientWindowRectangle.Size; }
        }

        /// <summary>The size of the window's drawing area.</summary>
        public Size ClientWindowSize
        {
            get { return ClientWindowRectangle.Size; }
        }

        /// <summary>The window's view as an image of the size and resolution asked for (blank: the host's renderer draws nothing).</summary>
        public Bitmap DrawImage(int width, int height, int ppi, DrawImageFlags flags)
        {
            Bitmap image = new Bitmap(width, height);
            image.SetResolution(ppi, ppi);
            return image;
        }

        /// <summary>The times the window has been drawn.</summary>
        public int DrawCount { get; private set; }

        public HeadsUpDisplays HeadsUpDisplays
        {
            get { return mHeadsUpDisplays; }
        }

        public List<Message> MessageQueue
        {
            get { return mMessageQueue; }
        }

        /// <summary>The frame the window is shown in (the stand-in's window is its own frame).</summary>
        public Window MDIChild
        {
            get { return this; }
        }

        /// <summary>Whether the window's frame is maximized, minimized or neither.</summary>
        public System.Windows.Forms.FormWindowState WindowState { get; set; }

        /// <summary>The application the window is open in (the running one).</summary>
        public Application Application
        {
            get { return Application.ApplicationInstance; }
        }

        /// <summary>Asks for the window to be drawn (the stand-in draws it at once).</summary>
        public void DrawLater()
        {
            Draw();
        }

        /// <summary>The client rectangle on the screen: the stand-in keeps the client area in screen coordinates.</summary>
        public Rectangle ClientWindowRectangleToScreen(Rectangle rectangle)
        {
            return rectangle;
        }

        /// <summary>What lies under the pointer in the window (its pick), or null.</summary>
        public Autodesk.Catalyst.Components.Framework.Selections.Selection WindowSelection { get; set; }

        /// <summary>Gives the control the view is drawn in the keyboard focus.</summary>
        public void Focus()
        {
            if (ClientWindow != null)
                ClientWindow.Focus();
        }

        /// <summary>A screen point in the window's client coordinates.</summary>
        public Point PointToClientWindow(Point point)
        {
            return new Point(point.X - ClientWindowRectangle.X, point.Y - ClientWindowRectangle.Y);
        }

        /// <summary>Draws the heads-up displays shown over the window, first shown first.</summary>
        public virtual void Draw()
        {
            DrawCount++;
            HeadsUpDisplayDrawContext context = CreateHeadsUpDisplayDrawContext();
            foreach (HeadsUpDisplay headsUpDisplay in mHeadsUpDisplays.ToArray())
                headsUpDisplay.Draw(context);
        }

        protected virtual HeadsUpDisplayDrawContext CreateHeadsUpDisplayDrawContext()
        {
            return new HeadsUpDisplayDrawContext(this);
        }

        /// <summary>Carries out the queued messages, first queued first.</summary>
        public void ProcessMessages()
        {
            Message[] messages = mMessageQueue.ToArray();
            mMessageQueue.Clear();
            foreach (Message message in messages)
                message.Execute();
        }
    }
}
