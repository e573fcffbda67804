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
            view.Layout = this;
        }

        public void RemoveView(FreewayDrawingView view)
        {
            mViews.Remove(view);
        }

        private readonly Dictionary<string, string> mTitleBlockData = new Dictionary<string, string>();
        private readonly FreewayDrawingBorder mBorder = new FreewayDrawingBorder();

        public string DisplayName { get; set; }

        public FreewayPageSize PageSize { get; set; }

        public bool IsPageLandscape { get; set; }

        public FreewayDrawingBorder Border
        {
            get { return mBorder; }
        }

        public string StandardTitleBlockName { get; set; }

        public TitleBlockDock TitleBlockDock { get; set; }

        /// <summary>The title block's fields, by name.</summary>
        public Dictionary<string, string> TitleBlockData
        {
            get { return mTitleBlockData; }
        }

        /// <summary>The title block's text for the key (empty when it has none).</summary>
        public string GetTitleBlockData(string key)
        {
            string value;
            return mTitleBlockData.TryGetValue(key, out value) ? value : string.Empty;
        }

        public void SetTitleBlcokDataItem(string key, string value)
        {
            mTitleBlockData[key] = value;
        }

        /// <summary>The view with the id, or null.</summary>
        public FreewayDrawingView GetViewByID(int id)
        {
            return mViews.Find(v => v.ID == id);
        }
    }
}
