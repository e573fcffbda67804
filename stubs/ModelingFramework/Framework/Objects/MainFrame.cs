// Stand-in for the modelling framework: the application's main (MDI parent) frame. Its window is
// created on first use, on the calling thread.
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class MainFrame
    {
        private readonly Application mApplication;
        private Form mWindow;

        public MainFrame(Application application)
        {
            mApplication = application;
        }

        /// <summary>Where the main window is on the screen, and its size.</summary>
        public System.Drawing.Point Location
        {
            get { return Window.Location; }
        }

        public System.Drawing.Size Size
        {
            get { return Window.Size; }
        }

        /// <summary>The host UI layer behind the ribbon, menus and bars; none unless a host sets it.</summary>
        public IControlSupport ControlSupport { get; set; }

        /// <summary>Holds a new document's window as the host's frame does: in a frame of its own in the main
        /// window (an MDI child, hidden while the document is), whose client control the view is drawn in (the window takes
        /// its size as it is laid out);
        /// the frame bears the document's name; closing the frame closes the document, and closing the document its frame;
        /// the frame brought to the front (the main window's active MDI child, as a click on it makes it) makes the document the active one.
        /// The keys pressed in the frame or its view go to the application's keyboard events, the files dropped on them
        /// to its document events.</summary>
        public void Add(Document document)
        {
            Form frame = new Form { MdiParent = Window, WindowState = FormWindowState.Maximized, Text = document.DisplayName };
            Control view = document.DefaultWindow.ClientWindow = new Control { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.White };
            view.SizeChanged += (sender, e) => document.DefaultWindow.Resize(view.ClientSize);
            view.Parent = frame;
            HandKeys(frame, document);
            HandKeys(document.DefaultWindow.ClientWindow, document);
            document.Frame = frame;
            frame.FormClosed += (sender, e) => { document.Frame = null; document.Close(); };
            frame.Visible = document.Visible;
            Window.MdiChildActivate += (sender, e) => { if (Window.ActiveMdiChild == frame && document.Frame == frame) document.Activate(); };
        }

        private void HandKeys(Control control, Document document)
        {
            TakeDrops(control, document);
            control.KeyPress += (sender, e) => mApplication.EventManager.KeyboardEvents.FireKeyPress(new Events.KeyboardPressEventContext(mApplication) { Document = document, KeyPressEventArgs = e });
            control.KeyDown += (sender, e) => mApplication.EventManager.KeyboardEvents.FireKeyDown(new Events.KeyboardEventContext(mApplication, sender, e));
            control.KeyUp += (sender, e) => mApplication.EventManager.KeyboardEvents.FireKeyUp(new Events.KeyboardEventContext(mApplication, sender, e));
        }

        /// <summary>A file dropped on the control raises the document dropped event with its name (the control's document:
        /// none for the main window).</summary>
        private void TakeDrops(Control control, Document document)
        {
            control.AllowDrop = true;
            control.DragEnter += (sender, e) => e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
            control.DragDrop += (sender, e) =>
            {
                foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop))
                    mApplication.EventManager.DocumentEvents.FireDocumentDropped(new Events.DocumentEventContext(mApplication, sender, document, Interfaces.Framework.Events.EventContextTiming.Immediate) { Filename = file });
            };
        }

        public Form Window
        {
            get
            {
                if (mWindow == null)
                {
                    mWindow = new MainFrameWindow(mApplication);
                    TakeDrops(mWindow, null);
                    mWindow.CreateControl();
                }
                return mWindow;
            }
        }
    }
}
