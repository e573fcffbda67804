/*
 * Plain data descriptors for context-menu entries (separators, drop-down groups, checked items and
 * commands), each identified by a string id held in the abstract CtxMenuInfo base. CtxInfoCompare
 * lets collections treat two descriptors with the same id as equal. The two query classes gather
 * such descriptors through AddInterest; one also carries the target objects of a selection, and
 * the other has no target set. The fields are internal, so other code in this assembly reads them
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager
{
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    public class CtxInfoCompare : IEqualityComparer<CtxMenuInfo>
    {
        /// <summary>
        /// Compares ids by string value, so descriptors of different kinds with the same id count
        /// as equal. A null id hashes to 0 so it can still serve as a key.
        /// </summary>
        public bool Equals(CtxMenuInfo x, CtxMenuInfo y) { return x.mId == y.mId; }
        public int GetHashCode(CtxMenuInfo obj) { return obj.mId == null ? 0 : obj.mId.GetHashCode(); }
    }

    public abstract class CtxMenuInfo
    {
        /// <summary>
        /// Starts empty, but every constructor in this file passes its id through the base
        /// constructor, which overwrites it, possibly with null.
        /// </summary>
        internal String mId = "";

        #region Constructors

        public CtxMenuInfo(String id)
        {
            mId = id;
        }

        #endregion


    }

    public class CtxMenuSeparatorInfo : CtxMenuInfo
    {
        public CtxMenuSeparatorInfo(string id)
            : base(id)
        { }

    }

    /// <summary>
    /// CtxMenuDropDownItemInfo : simular to the toolstrip dropdown menu item. 
    ///                   just two level for now
    /// </summary>
    public class CtxMenuDropDownItemInfo : CtxMenuInfo
    {
        internal Bitmap mImage;

        /// <summary>
        /// Child descriptors in the order they were added; each may be any kind of CtxMenuInfo.
        /// </summary>
        internal List<CtxMenuInfo> mDropDownList = new List<CtxMenuInfo>();

        internal String mCmdId = "";

        #region Constructors

        public CtxMenuDropDownItemInfo(String id)
            : base(id)
        {
            mId = id;
        }


        public CtxMenuDropDownItemInfo(String id, string cmdId)
            : base(id)
        {
            mId = id;
            mCmdId = cmdId;
        }

        public CtxMenuDropDownItemInfo(String id, Bitmap image)
            : base(id)
        {
            mId = id;
            mImage = image;
        }

        #endregion


        public void AddDropDownItem(CtxMenuInfo item)
        {
            // Null items are skipped, so the list holds only real descriptors.
            if (item != null)
                mDropDownList.Add(item);
        }
    }

    /// <summary>
    /// CtxMenuCheckedInfo
    /// </summary>
    public class CtxMenuCheckedInfo : CtxMenuInfo
    {
        internal CheckState mCheckState;

        internal String mDisplayText = "";

        /// <summary>
        /// Holds a boxed -1 unless the four-argument constructor supplies a tag.
        /// </summary>
        internal object mTag = -1;

        #region Constructors
        public CtxMenuCheckedInfo(String itemId, String displayText, CheckState checkState)
            : base(itemId)
        {
            mCheckState = checkState;

            mDisplayText = displayText;
        }

        public CtxMenuCheckedInfo(String itemId, String displayText, bool checkState)
            : base(itemId)
        {
            // true maps to Checked and false to Unchecked; Indeterminate is reachable only through
            // the CheckState constructor.
            mCheckState = checkState ? CheckState.Checked : CheckState.Unchecked;

            mDisplayText = displayText;
        }

        public CtxMenuCheckedInfo(string itemId, string displayText, object tag, bool checkState)
            : base(itemId)
        {
            mCheckState = checkState ? CheckState.Checked : CheckState.Unchecked;

            mDisplayText = displayText;

            mTag = tag;
        }
        #endregion
    }

    /// <summary>
    /// CtxMenuCmdInfo:
    /// </summary>
    public class CtxMenuCmdInfo : CtxMenuInfo
    {
        internal CommandType mCmdType = CommandType.UserDefined;

        #region Constructors
        public CtxMenuCmdInfo(String cmdId, int cmdType)
            :base(cmdId)
        {
            // The int is cast straight to CommandType, so the caller must pass a value of that
            // enum. The one-argument constructor keeps UserDefined.
            mCmdType = (CommandType)cmdType;
        }

        public CtxMenuCmdInfo(String cmdId)
            :base(cmdId)
        {
        }

        #endregion
    }

    public class CtxMenuCmdQuery
    {
        private PathedObjectSet mTargetSet;

        private List<CtxMenuInfo> mInterestInfoList = new List<CtxMenuInfo>();

        internal List<CtxMenuInfo> InterestedInfoList { get { return mInterestInfoList; } }

        #region Properties
        public PathedObjectSet TargetObjectsSet
        {
            get { return mTargetSet; }
        }
        #endregion

        #region Constructors

        public CtxMenuCmdQuery(PathedObjectSet selectionSet)
        {
            // The query keeps a new PathedObjectSet built from selectionSet, and TargetObjectsSet
            // returns that new set.
            mTargetSet = new PathedObjectSet(selectionSet);
        }

        #endregion


        #region Methods

        public void AddInterest(CtxMenuInfo info)
        {
            // Appends in order with no id check, so the same descriptor can be added more than
            // once.
            mInterestInfoList.Add(info);
        }
        #endregion

    }

    /// <summary>
    /// Collects descriptors the same way as CtxMenuCmdQuery, but without a selection target.
    /// </summary>
    public class CtxMenuNonSelBasedQuery
    {

        private List<CtxMenuInfo> mInterestInfoList = new List<CtxMenuInfo>();

        internal List<CtxMenuInfo> InterestedInfoList { get { return mInterestInfoList; } }

        #region Methods

        public void AddInterest(CtxMenuInfo info)
        {
            mInterestInfoList.Add(info);
        }
        #endregion
    }
}
