/*
 * Holds a snapshot of a drawing layout's title block: the standard block name, the dock, and a
 * string key/value table. Two snapshots can be compared, and a snapshot can be written back onto a
 * layout. The modify request takes one snapshot before an edit and one after. The transaction then
 * replays either snapshot for undo and redo.
 */
namespace Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests
{
    using System;
    using System.Collections.Generic;
    using Objects = Autodesk.Catalyst.Freeway.PlugIns.Objects;

    public class DrawingTitleBlockData
    {
        private Objects.TitleBlockDock mDock;
        /// <summary>
        /// The table is filled by copying entries in the constructor. The TableData setter swaps in
        /// the caller's dictionary without copying it.
        /// </summary>
        private Dictionary<string, string> mTabelData = new Dictionary<string, string>();
        private string mStandardTitleBlockName = string.Empty;

        public DrawingTitleBlockData(Objects.FreewayDrawingLayout layout)
        {
            Dictionary<string, string> curLayoutTable = layout.TitleBlockData;
            // Copying entry by entry means later edits to the layout's table do not change this
            // snapshot.
            foreach (string key in curLayoutTable.Keys)
            {
                mTabelData.Add(key, curLayoutTable[key]);
            }

            mStandardTitleBlockName = layout.StandardTitleBlockName;
            mDock = layout.TitleBlockDock;
        }

        public Dictionary<string, string> TableData
        {
            get
            {
                return mTabelData;
            }
            set
            {
                mTabelData = value;
            }
        }

        public string StandardTitleBlockName
        {
            get
            {
                return mStandardTitleBlockName;
            }
            set
            {
                mStandardTitleBlockName = value;
            }
        }

        public Objects.TitleBlockDock Dock
        {
            get
            {
                return mDock;
            }
            set
            {
                mDock = value;
            }
        }

        /// <summary>
        /// Compares the name, then the dock, then each key of this table against the other table's
        /// value for the same key. The other table must hold every key of this one, because a
        /// missing key throws KeyNotFoundException. Keys found only in the other table are not
        /// compared. For example, {A:1} against {A:1, B:2} gives true.
        /// </summary>
        public bool IsEqualTo(DrawingTitleBlockData other)
        {
            if (!mStandardTitleBlockName.Equals(other.StandardTitleBlockName))
            {
                return false;
            }

            if (mDock != other.Dock)
            {
                return false;
            }

            Dictionary<string, string> otherTable = other.TableData;
            foreach (string key in mTabelData.Keys)
            {
                if (!mTabelData[key].Equals(otherTable[key]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The name and dock are written only when they differ, and then every table entry is set.
        /// Layout items whose keys are not in this table stay as they are.
        /// </summary>
        public void UpdateTitleBlock(Objects.FreewayDrawingLayout layout)
        {
            if (!layout.StandardTitleBlockName.Equals(mStandardTitleBlockName))
            {
                layout.StandardTitleBlockName = mStandardTitleBlockName;
            }

            if (layout.TitleBlockDock != mDock)
            {
                layout.TitleBlockDock = mDock;
            }

            ICollection<string> keys = mTabelData.Keys;
            foreach (string key in keys)
            {
                layout.SetTitleBlcokDataItem(key, mTabelData[key]);
            }

            // The border is refreshed after all writes so the drawn title block shows the applied
            // values.
            layout.Border.Refresh();
        }
    }
}
