/*
 * Keeps a set of named selection-filter UI proxies in step with the application's selection mode.
 * Callers register each proxy through AddSelectionFilterProxy, which stores it under its filter
 * name. After a change to the selection filters or the selection mode, the event handler passes
 * the current filter mode to every stored proxy, and OnUpdateUI asks every proxy to refresh its
 * UI. Executing the command does nothing; the selection event and the UI update calls do all the
 * work.
 */
using System.Collections.Generic;
using AA = Autodesk.Catalyst.Components.Framework;
using AI = Autodesk.Catalyst.Components.Interfaces;
using AUC = Autodesk.Catalyst.UI.Common;
using CF = Autodesk.Catalyst.Freeway.CommandFramework;
using FIN = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using FreewayObjects = Autodesk.Catalyst.Freeway.PlugIns.Objects;


namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    /// <summary>
    /// This command is a general workaround for notifying the command framework to
    /// update selection filter UI, that would other wise be disabled (empty specifically)
    /// </summary>
    public class CommandEmptyForSelectionFilter : AUC.Commands.Base.CommandForModel
    {
        /// <summary>
        /// Proxies keyed by filter name; the 10 is only an initial capacity, not a limit. Both
        /// SynchronizeSelectionFilterUI and OnUpdateUI walk these values, so a proxy takes part in
        /// updates only once it has been added here.
        /// </summary>
        private Dictionary<string, CF.SelectionFilterUIProxy> mSelectionFilterProxys = new Dictionary<string, CF.SelectionFilterUIProxy>(10);

        #region Constructor
        public CommandEmptyForSelectionFilter(AA.Objects.Application application) 
            :   base(application)
        {
            // Subscribing in the constructor ties synchronization to the command's lifetime, and
            // the event keeps a reference to this instance through the handler delegate.
            base.Application.EventManager.SelectionEvents.OnSelectionModeChanged 
                += new AA.Events.SelectionModeEventContextHandler(SelectionEvents_OnSelectionModeChanged);
        }
        #endregion
        #region Event Handlers
        void SelectionEvents_OnSelectionModeChanged(AA.Events.SelectionModeEventContext context)
        {
            // workaround for cases that (for an unknow reason) the command framework doesn't 
            // send proper signal to UI to refresh the selection filter
            if (context.SelectionModeChangedReason == AA.Events.SelectionModeChangedReason.SelectionFiltersChanged ||
                context.SelectionModeChangedReason == AA.Events.SelectionModeChangedReason.SelectionModeChanged)
            {
                // Only the After timing is handled, so the proxies read the filter mode after it
                // has changed; other timings do nothing.
                if (context.Timing == AI.Framework.Events.EventContextTiming.After)
                {
                    SynchronizeSelectionFilterUI();
                }
            }
        }
        #endregion
        #region Public interface
        public CF.SelectionFilterUIProxy AddSelectionFilterProxy(string filterName, List<System.Type> supportedTypes)
        {
            // Dictionary.Add throws ArgumentException if filterName is already registered, so each
            // name can be added once. The proxy is created before Add runs, so a repeated name
            // still calls CreateSelectionFilterUIProxy before the exception.
            mSelectionFilterProxys.Add(filterName, CF.SelectionFilterUIProxy.CreateSelectionFilterUIProxy(base.Application, filterName, supportedTypes));
            // Returns the stored instance, which is the one just created, so the caller can keep
            // working with it.
            return mSelectionFilterProxys[filterName];
        }
        #endregion
        #region Helper
        private void SynchronizeSelectionFilterUI()
        {
            // The cast yields null when the current selection mode is not a FilterSelectionMode,
            // and then no proxy is touched.
            var filterMode = base.Application.EventManager.SelectionEvents.SelectionMode as AA.Selections.FilterSelectionMode;
            if (filterMode == null)
                return;

            foreach (CF.SelectionFilterUIProxy proxy in mSelectionFilterProxys.Values)
            {
                proxy.SynchornizeUIWithCurrentSelModeFilters(filterMode);
            }
        }
        #endregion


        #region Freeway Command Interface
        public override string UniqueIdentifier
        {
            get
            {
                return FIN.Names.Commands.SelectionFilterEmptyCommand;
            }
        }

        /// <summary>
        /// Has no effect; the proxies are driven only by the selection event and OnUpdateUI.
        /// </summary>
        protected override void OnExecute()
        {
        }

        public override void OnUpdateUI()
        {
            foreach (CF.SelectionFilterUIProxy proxy in mSelectionFilterProxys.Values)
            {
                proxy.UpdateUI();
            }
        }

        public override bool IsExclusive()
        {
            return false;
        }

        public override bool IsInterrupting()
        {
            return false;
        }	
        #endregion
    }
}
