/*
 * Holds the base for the ribbon persistence caches, plus the caches for the whole ribbon state
 * string, the quick access toolbar state and commands moved to panel slideouts. Each subclass
 * stores its data in the shared mCache through its Cache method and overrides the protected
 * ApplyChanges. The public ApplyChanges finds the ribbon by the stored id, casts it to
 * InvFlowRibbonControl and passes mCache to that override.
 */
using System.Collections.Generic;
using Autodesk.Ribbon;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources.PersistCache
{
    // This file defines the entire structures and content we will cache

    #region helper classes

    public class CacheBase
    {
        /// <summary>
        /// Untyped on purpose: each subclass stores its own type here and casts it back. It stays
        /// null until the first Cache call, so the overrides reject it and return false.
        /// </summary>
        protected object mCache = null;
        protected string mRibbonId = "";

        public CacheBase(string ribbonId)
        {
            mRibbonId = ribbonId;
        }

        /// <summary>
        /// Returns false when no ribbon has this id, when the ribbon is not an
        /// InvFlowRibbonControl, or when the override rejects the cached content.
        /// </summary>
        public bool ApplyChanges()
        {
            var fr_ribbon =
                Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.GetRibbonById(this.mRibbonId);
            if (null == fr_ribbon)
                return false;

            var ribbon_control = fr_ribbon as InvFlowRibbonControl;
            if (null == ribbon_control)
                return false;

            // get the work done
            if (false == this.ApplyChanges(ribbon_control, this.mCache))
                return false;
            return true;
        }

        public string RibbonId
        {
            get { return mRibbonId; }
        }

        /// <summary>
        /// The base version accepts any content and does nothing.
        /// </summary>
        protected virtual bool ApplyChanges(InvFlowRibbonControl ribbonControl, object custom_data)
        {
            return true;
        }
    }

    #endregion

    public class RibbonStateCache : CacheBase
    {
        public RibbonStateCache(string ribbonId) : base(ribbonId)
        {
        }

        /// <summary>
        /// Each call replaces the earlier state, so only the last cached state is loaded.
        /// </summary>
        public void Cache(string state)
        {
            this.mCache = state;
        }

        /// <summary>
        /// Hands the cached state string to the ribbon's LoadState; anything other than a string is
        /// rejected.
        /// </summary>
        protected override bool ApplyChanges(InvFlowRibbonControl ribbonControl, object obj)
        {
            string state = obj as string;
            if (state == null)
                return false;
            ribbonControl.LoadState(state);
            return true;
        }

    }

    public class QATStateCache : CacheBase
    {
        public QATStateCache(string ribbonId) : base(ribbonId)
        {
        }

        /// <summary>
        /// QATStateInfo takes the location first and the state second, the reverse of this method's
        /// parameter order.
        /// </summary>
        public void Cache(string state, string location)
        {
            this.mCache = new QATStateInfo(location, state);
        }


        /// <summary>
        /// Nothing is changed directly here: the persist manager updates the toolbar, keyed by the
        /// Id of the ribbon control that was found.
        /// </summary>
        protected override bool ApplyChanges(InvFlowRibbonControl ribbonControl, object custom_data)
        {
            var qat_state_info = custom_data as QATStateInfo;
            if (qat_state_info == null)
                return false;

            var ribbon_persist_mgr =
                JalbeMex.InvAIRLookResources.InvRibbonPersistMgr.GetRibbonPersistMgr();
            ribbon_persist_mgr.UpdateQATState(
                ribbonControl.Id,
                qat_state_info.QATLocation,
                qat_state_info.QATInnerXml);

            return true;
        }
    }

    public class SlideoutCache : CacheBase
    {
        /// <summary>
        /// One command that should sit in the slideout of a given panel on a given tab.
        /// </summary>
        private class SlideoutUnit
        {
            public string mTabId;
            public string mPanelId;
            public string mCmdId;

            public SlideoutUnit(string tabId, string panelId, string cmdId)
            {
                this.mTabId = tabId;
                this.mPanelId = panelId;
                this.mCmdId = cmdId;
            }
        }

        public SlideoutCache(string ribbonId) : base(ribbonId)
        {
        }

        /// <summary>
        /// Appends in call order and does not check for duplicates.
        /// </summary>
        public void Cache(string tabId, string panelId, string cmdId)
        {
            if (this.mCache == null)
            {
                var slideoutCache = new List<SlideoutUnit>();
                slideoutCache.Add(new SlideoutUnit(tabId, panelId, cmdId));
                this.mCache = slideoutCache;
            }
            else
            {
                var slideoutCache = this.mCache as List<SlideoutUnit>;
                if (null != slideoutCache)
                {
                    slideoutCache.Add(new SlideoutUnit(tabId, panelId, cmdId));
                }
            }
        }


        /// <summary>
        /// Commands already moved are skipped, so duplicate entries or repeated applies never move
        /// a command twice. Panels that cannot be found are skipped, and the method returns true.
        /// </summary>
        protected override bool ApplyChanges(InvFlowRibbonControl ribbonControl, object obj)
        {
            var slideout_list = obj as List<SlideoutUnit>;
            if (slideout_list == null)
                return false;

            foreach (var slideout_unit in slideout_list)
            {
                RibbonPanel panel = ribbonControl.GetRibbonPanelById(slideout_unit.mTabId, slideout_unit.mPanelId);
                if (panel != null)
                {
                    var fr_panel_source = panel.Source as FlowRibbonPanelSource;
                    if (fr_panel_source != null)
                    {
                        if (false == fr_panel_source.IsItemMoved(slideout_unit.mCmdId))
                        {
                            fr_panel_source.MoveCommand(slideout_unit.mCmdId);
                            fr_panel_source.NeedsReflow = true;
                        }
                    }
                }
            }
            return true;
        }
    }

}
