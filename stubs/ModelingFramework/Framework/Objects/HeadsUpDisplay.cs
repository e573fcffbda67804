// Stand-in for the modelling framework: an overlay drawn over a document's window (a menu, a toolbar,
// a gadget). It is shown over the window it is given, holds its bounds, its behaviour while shown, the
// item under the pointer and the display it was opened from.
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class HeadsUpDisplay
    {
        private Rectangle mBounds;

        protected HeadsUpDisplay(Application application)
        {
            Application = application;
        }

        public Application Application { get; private set; }

        /// <summary>The name the display is known by.</summary>
        public string UniqueIdentifier { get; set; }

        public Document Document { get; set; }

        protected Window mWindow;

        public Window Window
        {
            get { return mWindow; }
            set { mWindow = value; }
        }

        /// <summary>The display's image in the highlight pass (its hit regions) and its plain image.</summary>
        public System.Drawing.Bitmap ImageForHighlight { get; private set; }

        public System.Drawing.Bitmap ImageDefault { get; private set; }

        protected void SetImages(System.Drawing.Bitmap imageForHighlight, System.Drawing.Bitmap imageDefault)
        {
            ImageForHighlight = imageForHighlight;
            ImageDefault = imageDefault;
        }

        public HeadsUpDisplayBehavior Behavior { get; set; }

        /// <summary>The display this one was opened from (a menu's parent menu), or null.</summary>
        public HeadsUpDisplay Parent { get; set; }

        /// <summary>The item under the pointer (highlighted), or null.</summary>
        public HeadsUpDisplayItem ActiveItem { get; set; }

        // The starting opacity is set on the field: a display that overrides Opacity is not yet built
        // while this constructor runs.
        private float mOpacity = 1f;

        public virtual float Opacity
        {
            get { return mOpacity; }
            set { mOpacity = value; }
        }

        /// <summary>Whether the display hides what lies under it.</summary>
        public bool KnockOut { get; set; }

        /// <summary>Whether the display must be drawn again.</summary>
        public bool IsInvalid { get; private set; }

        public virtual Rectangle Bounds
        {
            get { return mBounds; }
            set { mBounds = value; }
        }

        /// <summary>Whether the window point lies on the display; gives it in the display's own coordinates.</summary>
        public virtual bool Occupies(Point screenPosition, ref Point localPosition)
        {
            localPosition = new Point(screenPosition.X - Bounds.X, screenPosition.Y - Bounds.Y);
            return Bounds.Contains(screenPosition);
        }

        /// <summary>Creates the display's items.</summary>
        protected virtual void Compose()
        {
        }

        public virtual void Show()
        {
            Window.HeadsUpDisplays.Add(this);
            if (Behavior != null)
                Behavior.Begin();
        }

        public virtual void Hide()
        {
            if (Behavior != null)
                Behavior.End();
            Window.HeadsUpDisplays.Remove(this);
        }

        public virtual bool IsShowing()
        {
            return Window != null && Window.HeadsUpDisplays.Contains(this);
        }

        public virtual void Draw(HeadsUpDisplayDrawContext context)
        {
            IsInvalid = false;
        }

        /// <summary>The item at the point (relative to the display's corner), or null.</summary>
        public virtual HeadsUpDisplayItem GetHitItem(Point point)
        {
            return null;
        }

        public virtual void Invalidate()
        {
            IsInvalid = true;
        }

        /// <summary>Whether a display opened from this one is shown over the window.</summary>
        public bool HasChildren()
        {
            if (Window != null)
                foreach (HeadsUpDisplay headsUpDisplay in Window.HeadsUpDisplays)
                    if (headsUpDisplay.Parent == this)
                        return true;
            return false;
        }
    }
}
