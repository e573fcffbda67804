// Stand-in for the modeller's object model: a view placed on a drawing sheet's layout, with its
// id; a copy holds the same state.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayDrawingView
    {
        public int ID { get; set; }

        /// <summary>The layout the view is placed on.</summary>
        public FreewayDrawingLayout Layout { get; set; }

        /// <summary>Whether the view is shown highlighted (the one the sheet's commands act on).</summary>
        public bool Hightlight { get; set; }

        /// <summary>Where the view sits on the sheet.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point2f Position { get; set; }

        /// <summary>How far the view's image is moved within its frame.</summary>
        public double XOffset { get; set; }

        public double YOffset { get; set; }

        /// <summary>The size of the view's frame.</summary>
        public System.Drawing.SizeF Size { get; set; }

        public double Scale { get; set; } = 1.0;

        /// <summary>The name of the named view the view shows.</summary>
        public string RefViewName { get; set; }

        public VisualStyle VisualStyle { get; set; }

        /// <summary>Makes the view show the named view.</summary>
        public void UpdateByNamedView(FreewayNamedView namedView)
        {
            RefViewName = namedView.NamedViewName;
        }

        /// <summary>Regenerates the view's frame and/or image: the drawing graphics are the lost native half's.</summary>
        public void Refresh(bool frameChanged, bool imageChanged)
        {
        }

        public FreewayDrawingView Clone()
        {
            return (FreewayDrawingView)MemberwiseClone();
        }

        /// <summary>Writes this view's state onto the other view.</summary>
        public void CopyTo(FreewayDrawingView view)
        {
            view.ID = ID;
            view.Position = Position;
            view.XOffset = XOffset;
            view.YOffset = YOffset;
            view.Size = Size;
            view.Scale = Scale;
            view.RefViewName = RefViewName;
            view.VisualStyle = VisualStyle;
        }

        public bool IsEqualTo(FreewayDrawingView view)
        {
            return view != null && view.ID == ID && view.Position.Equals(Position) && view.XOffset == XOffset && view.YOffset == YOffset
                && view.Size == Size && view.Scale == Scale && view.RefViewName == RefViewName && view.VisualStyle == VisualStyle;
        }

        /// <summary>Regenerates the view's graphics: the drawing graphics are the lost native half's.</summary>
        public void Refresh()
        {
        }

        /// <summary>Reapplies the view's visual style to its graphics (none here).</summary>
        public void UpdateVisualStyle()
        {
        }
    }
}
