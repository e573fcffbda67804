// Stand-in for the modeller's object model: a view placed on a drawing sheet's layout, with its
// id; a copy holds the same state.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayDrawingView
    {
        public int ID { get; set; }

        public FreewayDrawingView Clone()
        {
            return (FreewayDrawingView)MemberwiseClone();
        }

        /// <summary>Writes this view's state onto the other view.</summary>
        public void CopyTo(FreewayDrawingView view)
        {
            view.ID = ID;
        }

        public bool IsEqualTo(FreewayDrawingView view)
        {
            return view != null && view.ID == ID;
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
