// Stand-in for the framework's overlay controls: a control of a heads-up display, with its extents on
// the window. It draws the display list it makes into a model window's draw.
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class Control : HeadsUpDisplayItem
    {
        private Rectangle mExtents;

        public Control(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        public virtual Rectangle Extents
        {
            get { return mExtents; }
            set { mExtents = value; }
        }

        public Size ControlSize
        {
            get { return mExtents.Size; }
        }

        public void SetSize(Size size)
        {
            mExtents.Size = size;
        }

        /// <summary>Whether the control is to be made again before it is drawn.</summary>
        public bool IsInvalid { get; private set; }

        public void Invalidate()
        {
            IsInvalid = true;
            HeadsUpDisplay.Invalidate();
        }

        /// <summary>Whether the point hits the control.</summary>
        public virtual bool ItemHitTest(Point point)
        {
            return Extents.Contains(point);
        }

        /// <summary>What the control draws; none by default.</summary>
        public virtual DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            return null;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext modelContext = context as ModelHeadsUpDisplayDrawContext;
            if (modelContext != null)
            {
                modelContext.Draw(GetDrawDisplayList(modelContext));
                IsInvalid = false;
            }
        }
    }
}
