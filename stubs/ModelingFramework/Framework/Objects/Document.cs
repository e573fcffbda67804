// Stand-in for the modelling framework: a document of the running application, kept in its storage,
// with its rendering styles, materials and resources.
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Document : StorageObject, IDocument
    {
        private readonly RenderingStyleHandles mRenderingStyleHandles = new RenderingStyleHandles();
        private readonly DocumentMaterials mMaterials;
        private readonly DocumentResources mResources;

        public Document(IStorageProvider provider)
            : base(provider)
        {
            mMaterials = new DocumentMaterials(this);
            mResources = new DocumentResources(this);
        }

        private Units mUnits;

        /// <summary>The units the document shows its values in.</summary>
        public Units Units
        {
            get { return mUnits ?? (mUnits = new Units(this)); }
            set { mUnits = value; }
        }

        public RenderingStyleHandles RenderingStyleHandles
        {
            get { return mRenderingStyleHandles; }
        }

        private SelectionSet mSelectionSet;

        /// <summary>The objects selected in the document.</summary>
        public SelectionSet SelectionSet
        {
            get { return mSelectionSet ?? (mSelectionSet = CreateSelectionSet()); }
            set { mSelectionSet = value; }
        }

        /// <summary>The document's kind of selection set (an application's document may have its own).</summary>
        protected virtual SelectionSet CreateSelectionSet()
        {
            return new SelectionSet();
        }

        /// <summary>Whether the document is being closed.</summary>
        public bool IsClosing { get; set; }

        private readonly Interactors mInteractors = new Interactors();

        /// <summary>The interactions of the commands running in the document.</summary>
        public Interactors Interactors
        {
            get { return mInteractors; }
        }

        private readonly HighlightSet mHighlightSet = new HighlightSet();

        /// <summary>The objects highlighted in the document.</summary>
        public HighlightSet HighlightSet
        {
            get { return mHighlightSet; }
        }

        /// <summary>The application the document is open in (the running one).</summary>
        public Application Application
        {
            get { return Application.ApplicationInstance; }
        }

        private readonly Adorners mAdorners = new Adorners();

        /// <summary>The adorners in effect in the document's windows.</summary>
        public Adorners Adorners
        {
            get { return mAdorners; }
        }

        private readonly Manipulators mManipulators = new Manipulators();

        /// <summary>The manipulators shown in the document's windows.</summary>
        public Manipulators Manipulators
        {
            get { return mManipulators; }
        }

        /// <summary>Asks for the document's windows to be drawn again (the stand-in has no window to draw).</summary>
        public void DrawLater()
        {
        }

        /// <summary>Suspends drawing the document's windows, and resumes it (the stand-in has no window to draw).</summary>
        public void DrawSuspend()
        {
        }

        public void DrawResume(bool draw)
        {
        }

        public DocumentMaterials Materials
        {
            get { return mMaterials; }
        }

        public DocumentResources Resources
        {
            get { return mResources; }
        }

        private readonly DocumentStorage mStorage = new DocumentStorage();

        /// <summary>What a read-only document's title says it is.</summary>
        public static string ReadOnlyText
        {
            get { return "Read-Only"; }
        }

        public DocumentStorage Storage
        {
            get { return mStorage; }
        }

        private string mDisplayName;

        /// <summary>The name shown for the document (its title, which its frame bears).</summary>
        public string DisplayName
        {
            get { return mDisplayName; }
            set
            {
                mDisplayName = value;
                if (Frame != null)
                    Frame.Text = value;
            }
        }

        /// <summary>The frame of the main window the document's window is in (the main frame gives it one).</summary>
        internal System.Windows.Forms.Form Frame { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>Whether the document has changes not yet saved.</summary>
        public bool Dirty { get; set; }

        public bool IsDirty()
        {
            return Dirty;
        }

        public void ClearDirty()
        {
            Dirty = false;
        }

        private static int sLastCookie;
        private readonly int mCookie = System.Threading.Interlocked.Increment(ref sLastCookie);

        /// <summary>The number the application knows the document by, its own for each document.</summary>
        public int Cookie
        {
            get { return mCookie; }
        }

        /// <summary>The window the document is shown in.</summary>
        public Window DefaultWindow { get; set; }

        /// <summary>The sheet the document's window shows.</summary>
        public virtual Sheet ActiveSheet { get; set; }

        private readonly System.Collections.Generic.List<Sheet> mSheets = new System.Collections.Generic.List<Sheet>();

        /// <summary>The document's sheets.</summary>
        public System.Collections.Generic.List<Sheet> Sheets
        {
            get { return mSheets; }
        }

        /// <summary>Names the document after a file (its name without folder and extension).</summary>
        public void SetDisplayNameFromFileName(string fileName)
        {
            DisplayName = System.IO.Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>The frame the document's window is shown in (its default window).</summary>
        public Window MDIChild
        {
            get { return DefaultWindow; }
        }

        /// <summary>Makes the document the application's active one.</summary>
        public void Activate()
        {
            Application.ActiveDocument = this;
        }

        /// <summary>Draws the document's window again.</summary>
        public void Draw()
        {
            if (DefaultWindow != null)
                DefaultWindow.Draw();
        }

        /// <summary>Draws the document's windows; forced: even when nothing changed (the stand-in draws them either way).</summary>
        public void Draw(bool force)
        {
            Draw();
        }
    
        /// <summary>Readies a new document once its contents are in; the stand-in has nothing to link, so it is left clean.</summary>
        public virtual void InitializeNew(bool showDefaults)
        {
            Dirty = false;
        }

        /// <summary>Whether the document shows in a window (one opened invisibly, e.g. to import
        /// from it, does not).</summary>
        public bool Visible { get; set; } = true;

        /// <summary>Closes the document: it leaves the application's documents (Documents.Remove tells the plug-ins).</summary>
        public void Close()
        {
            Application.Documents.Remove(this);
        }
    }
}
