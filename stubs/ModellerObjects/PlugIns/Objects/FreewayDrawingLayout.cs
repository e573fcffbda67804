// Stand-in for the modeller's object model: the layout of a drawing sheet, the views placed on it.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayDrawingLayout
    {
        private readonly List<FreewayDrawingView> mViews = new List<FreewayDrawingView>();

        public List<FreewayDrawingView> Views
        {
            get { return mViews; }
        }

        public void AddView(FreewayDrawingView view)
        {
            mViews.Add(view);
        }

        public void RemoveView(FreewayDrawingView view)
        {
            mViews.Remove(view);
        }

        /// <summary>The view with the id, or null.</summary>
        public FreewayDrawingView GetViewByID(int id)
        {
            return mViews.Find(v => v.ID == id);
        }
    }
}
