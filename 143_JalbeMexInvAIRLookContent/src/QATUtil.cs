using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using Autodesk.Ribbon;
using FlowRibbon = Autodesk.Ribbon.FlowRibbon;
using JalbeMex.InvAIRLookResources;


using JalbeMex.InvRibbonUIResources;




using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// This clas includes all the necessarly methods and members to manage
    /// ribbon and QAT content
    /// </summary>
    public class QATUtil
    {

        #region Singleton Object
        private static QATUtil mInstance = null;
        /// <summary>
        /// Get the singleton instance of the class.
        /// </summary>
        public static QATUtil Instance
        {
            get
            {
                return mInstance;
            }
        }

        private QATUtil()
        {

        }
        #endregion

        #region Static members

        # region PRIVATE STATICS

        /// <summary>
        /// This static object stores each application QAT source
        /// </summary>
        protected static Dictionary<string, QuickAccessToolBarSource> s_qatSources;

        /// <summary>
        /// QAT persistent source provides the persistent behavior for non UI QAT items
        /// </summary>
        protected static QatPersistentObjectSource s_qatPersistentSource;

        /// <summary>
        /// Stores the name of the current ribbon Control's Id
        /// </summary>
        protected static string s_currentQatSourceKey;

        /// <summary>
        /// The constant identifier of the standard FileNewCommand command
        /// </summary>
        protected static string s_fileNewCmd = "AppFileNewCmd";

        /// <summary>
        /// Save's the information if QAT source is replaced or not
        /// </summary>
        static bool s_bIsQATSourcesUpdated = false;
      

        /// <summary>
        /// Replace this standard FileNew command item with the Partial Defined 
        /// FileNewSplitButton
        /// </summary>
        protected static RibbonSplitButton m_fileNewItem = null;

        # endregion

        # region STATIC INITIALIZATION

        /// <summary>
        /// The static ctor ensures that the singleton instance is present
        /// during access of static members
        /// </summary>
        static QATUtil()
        {
            // The static constructor creates the instance before any static member is used, so
            // Instance is never null.
            mInstance = new QATUtil();
            s_qatSources = new Dictionary<string, QuickAccessToolBarSource>();
            s_currentQatSourceKey = string.Empty;
            s_qatPersistentSource = new QatPersistentObjectSource();
            m_fileNewItem = new InvFlowRibbonSplitButton();

            m_fileNewItem.Id = "ID_InvFileNew";
            m_fileNewItem.ShowImage = true;
            m_fileNewItem.ShowText = false;
            m_fileNewItem.Text = (string)ResourceModules.StringResources["QatFileNewName"];

            // For special visual style
            m_fileNewItem.IsSynchronizedWithCurrentItem = true;
            m_fileNewItem.IsSplit = true;
            m_fileNewItem.ListStyle = RibbonSplitButtonListStyle.Icon;
            // Icons of standard items in every toolbar are reloaded whenever the system icon color
            // changes.
            CommonPage.SysIconColorChanged += new delegate_SysIconColorChanged(OnSysIconColorChanged);

        }
        # endregion

        #endregion

        public static QatPersistentObjectSource QATPersistentSource
        {
            get { return s_qatPersistentSource; }
        }

        public static Dictionary<string, QuickAccessToolBarSource> QATSources
        {
            get { return s_qatSources; }
        }


        private static void OnSysIconColorChanged()
        {
            ReloadQatImages();
        }

        private static void ReloadQatImages()
        {
            // get the QAT source from the Ribbon framework itself
            QuickAccessToolBarSource qat = ComponentManager.QuickAccessToolBar;
            
            // handle the main QAT source
            ReloadQatImages(qat);

            // handle QAT sources  for every ribbon
            foreach (string strId in QATSources.Keys)
            {
                // get the cached QAT source
                QuickAccessToolBarSource qatSource = s_qatSources[strId];
                // Cached sources are updated as well as the live toolbar, so a later ribbon switch
                // does not bring back old icons.
                ReloadQatImages(qatSource);
            }
        }

        private static void ReloadQatImages(QuickAccessToolBarSource qat)
        {
            foreach (RibbonItem item in qat.Items)
            {
                if (IsStandardQATItem(item, qat))
                {
                    InvFlowRibbonUtil.ReLoadButtonImage(item, GlobalCommandHandler.TranslateCommandId(item.Id));
                }
            }
        }

        #region Replacing Standard Item(s)
        /// <summary>
        /// Replaces the standard file item with this custom split
        /// button uses the @see m_fileNewItem 
        /// </summary>
        protected static void ReplaceQatFileNew()
        {
            // The file-new replacement is applied to the cached sources once; sources created
            // later receive it only through ResetQatContents.
            if (!s_bIsQATSourcesUpdated)
            {
                foreach (string ribbonName in QATSources.Keys)
                {
                    QuickAccessToolBarSource qatSource = s_qatSources[ribbonName];
                    ReplaceQatStandardItem(ribbonName,
                        qatSource,
                        QuickAccessStandardCommands.AppFile,
                        m_fileNewItem.Clone());

                    // The live toolbar is a copy rather than the cached source itself, so its
                    // standard file item has to be replaced separately for the ribbon currently
                    // shown.
                    if (ribbonName == s_currentQatSourceKey)
                        ComponentManager.QuickAccessToolBar.ReplaceStandardItem(QuickAccessStandardCommands.AppFile, qatSource.FindStandardCommand(QuickAccessStandardCommands.AppFile));
                }

                s_bIsQATSourcesUpdated = true;

            }
        }

        /// <summary>
        /// This method takes the default QuickAccessStandardCommands command and replaces 
        /// with another custom command, which is defined by the customers
        /// </summary>
        /// <param name="ribbonName">Ribbon whose persistent data is updated</param>
        /// <param name="qat">QAT source to be adjusted</param>
        /// <param name="command">Command with which will be replaced</param>
        /// <param name="replacement">Command which replaces</param>
        protected static void ReplaceQatStandardItem(string ribbonName, QuickAccessToolBarSource qat,
                                           Autodesk.Windows.ToolBars.QuickAccessStandardCommands command,
                                           RibbonItem replacement)
        {
            // An item already present as an added standard command is left as it is, so repeated
            // calls do not replace it twice.
            if (IsAddedStandardQATCommand(qat, replacement))
                return;

            RibbonItem defaultCommand = qat.FindStandardCommand(command);

            if (defaultCommand != null)
            {
                // The replacement takes the default command's id so id based lookups, persistence
                // and icon reloading still find it.
                replacement.Id = defaultCommand.Id;
                qat.ReplaceStandardItem(command, replacement);
                // Persistent data is updated only for a named ribbon; an empty name changes just
                // the source.
                if (!string.IsNullOrEmpty(ribbonName))
                    QATPersistentSource.Replace(ribbonName, defaultCommand, replacement);
            }

        }
        #endregion


        #region QATSource specified methods

        /// <summary>
        /// Disables QAT undo and redo command history for the Inventor
        /// </summary>
        /// <param name="qatSource">QAT source to be adjusted</param>
        protected static void DisableUndoRedoHistory(QuickAccessToolBarSource qatSource)
        {
            qatSource.MultipleRedo = false;
            qatSource.MultipleUndo = false;
        }

        private static void UpdateExtraQatContent()
        {
        }

        public static void UpdateQatSource(string ribbonName)
        {
            // The QAT source of the requested ribbon is shown.
            UpdateQatSource(ribbonName, null);
        }

        public static void UpdateQatSource(string ribbonName, string strCustomizeXmlString)
        {
            // Switching is skipped when the ribbon is already current, so calling this repeatedly
            // for the same ribbon is cheap.
            if (ribbonName != s_currentQatSourceKey)
            {
                // The live framework toolbar object is kept and refilled from the ribbon's source,
                // so bindings to it stay valid.
                QuickAccessToolBarSource qatCached = ComponentManager.QuickAccessToolBar;
                // The key is set before GetQatSource so persistence work during loading already
                // sees the new current ribbon.
                s_currentQatSourceKey = ribbonName;
                QuickAccessToolBarSource qatNew = GetQatSource(ribbonName, strCustomizeXmlString, false);
                CopyQatSource(qatNew, qatCached);
                UpdateExtraQatContent();
            }
        }


        public static void UpdateQATItemsForUnloadedApps()
        {
            if (s_qatSources == null || s_qatSources.Count == 0)
                return;
            try
            {
                // All is used only to visit every cached source; the lambda always returns true so
                // the walk never stops early. An exception thrown for one ribbon ends the walk for
                // the remaining ribbons and is swallowed.
                s_qatSources.All(x =>
                {
                    UpdateQATItemsForUnloadedApps(x.Key, x.Value); 
                    return true;
                });
            }
            catch (Exception)
            {
            }
        }
        private static void UpdateQATItemsForUnloadedApps(string ribbonId, QuickAccessToolBarSource qat)
        {
            RibbonControl control = null;
            Dictionary<QAT_UnloadedCommand, RibbonItem> unloadedItems = new Dictionary<QAT_UnloadedCommand, RibbonItem>();
            foreach (RibbonItem item in qat.Items)
            {
                QAT_UnloadedCommand unlCmd = item as QAT_UnloadedCommand;
                if (unlCmd != null)
                {
                    // had to delay the retrieving of the control until we get an unload command in the list
                    if (control == null)
                    {
                        // The ribbon control is looked up once per source and only when at least
                        // one placeholder is present, so sources without placeholders never touch
                        // the ribbon lookup.
                        control = FlowRibbon.FlowRibbonControl.GetRibbonById(ribbonId);
                    }

                    RibbonItem realCmd = FindUnloadedCommand(control, unlCmd);
                    if (realCmd != null)
                    {
                        // A placeholder whose real command cannot be found stays in the toolbar
                        // unchanged and is tried again on the next call.
                        unloadedItems.Add(unlCmd, realCmd);
                    }
                }
            }

            // Replacement happens after the scan because changing qat.Items while enumerating it
            // would invalidate the enumerator.
            foreach (KeyValuePair<QAT_UnloadedCommand, RibbonItem> pair in unloadedItems)
            {
                // remove and insert again in the same index so that the ItemAdded events
                // get fired.
                int i = qat.Items.IndexOf(pair.Key);
                qat.Items.RemoveAt(i);
                qat.Items.Insert(i, pair.Value);
            }
        }

        private static RibbonItem FindUnloadedCommand(RibbonControl control, QAT_UnloadedCommand cmd)
        {
            // Tab, panel and command ids are all required to locate the real item; any empty one
            // means the placeholder cannot be resolved.
            if (string.IsNullOrEmpty(cmd.TabId) || string.IsNullOrEmpty(cmd.PanelId) || string.IsNullOrEmpty(cmd.Id))
            {
                return null;
            }

            RibbonTab tab = control.FindTab(cmd.TabId);
            if (tab == null)
            {
                return null;
            }

            try
            {
                // First throws when no panel matches; the catch turns that into a null result, so
                // the null check below never sees a missing panel.
                RibbonPanel panel = tab.Panels.First(x => x.Source.Id == cmd.PanelId);
                if (panel != null)
                {
                    return panel.Source.FindItem(cmd.Id);
                }
            }
            catch (Exception)
            {
            }

            return null;
        }
        /// <summary>
        /// Copy the all the contents, settings and behavior between 
        /// two tool-bars, but doesn't copy the current qab commands, so at the 
        /// and the two tool-bars are different
        /// </summary>
        /// <param name="fromSource">The base tool-bar source</param>
        /// <param name="toSource">The tool-bar to be copies</param>
        protected static void CopyQatSource(QuickAccessToolBarSource fromSource, QuickAccessToolBarSource toSource)
        {
            try
            {
                // Copy failures are swallowed; the target toolbar keeps whatever state it had
                // reached.
                toSource.CopyFrom(fromSource);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Helper methods
        private static bool ContainsItem(RibbonItem item, QuickAccessToolBarSource qatSource)
        {
            foreach (RibbonItem localItem in qatSource.Items)
            {
                if (localItem.Id == item.Id)
                    return true;
            }
            return false;
        }

        private static bool IsStandardQATItem(RibbonItem item, QuickAccessToolBarSource qatSource)
        {
            foreach(RibbonItem localItem in qatSource.StandardCommands)
            {
                // Items can carry either the framework id or the translated application id, so
                // both forms are matched.
                string translatedCmdId = GlobalCommandHandler.TranslateCommandId(localItem.Id);
                if (item.Id == localItem.Id || item.Id == translatedCmdId)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Determines if Standard Command was added and not default
        /// </summary>
        /// <param name="source">QAT source to be searched</param>
        /// <param name="item">Item to be checked</param>
        /// <returns>True/False </returns>
        public static bool IsAddedStandardQATCommand(QuickAccessToolBarSource source, RibbonItem item)
        {
            if (IsDefaultQATCommand(item, source))
                return false;

            if (source != null && item != null && item.Id != null)
            {
                foreach (RibbonItem addItem in source.StandardCommands)
                {
                    if (item.Id == addItem.Id)
                        return true;
                }
            }
            return false;
        }

        public static bool IsDefaultQATCommand(RibbonItem item, QuickAccessToolBarSource source)
        {
            if (source == null || item == null || item.Id == null)
                return false;

            // Get a list of standard command id replaced by the inventor.
            if (GlobalCommandHandler.s_idDictionary.ContainsKey(item.Id))
                return true;

            return false;
        }

        # endregion

        #region Cached QAT source methods

        /// <summary>
        /// Refreshes the current QAT based on the cached states
        /// of the current QAT source, therefore it can be used any time.
        /// </summary>
        public static void UpdateCurrentQATFromCachedStates()
        {
            // Reloads the current ribbon's source from the cached states before pushing it to the
            // live toolbar.
            QuickAccessToolBarSource qatCached = GetQatSource(s_currentQatSourceKey,null,true);

            if (qatCached != null)
                UpdateCurrentQat(s_currentQatSourceKey, qatCached);
        }

        #endregion

        #region RibbonNames specified methods


        /// <summary>
        /// This method is used to change the current QAT's content dynamically.
        /// The current ribbon's QAT (a copy of the cached one) will have the ribbon content
        /// specified by the parameter 'ribbonName'
        /// </summary>
        /// <param name="ribbonName">Specify which QAT source we want to be included
        /// to the currrent ribbon</param>
        /// <param name="qatSource"></param>
        public static void UpdateCurrentQat(string ribbonName, QuickAccessToolBarSource qatSource)
        {
            // Sources for other ribbons are cached only; just the current ribbon's source is
            // copied to the live toolbar.
            if (ribbonName == s_currentQatSourceKey)
            {
                // this is the actual QAT toolbar we work with
                QuickAccessToolBarSource qatLocal = ComponentManager.QuickAccessToolBar;
                // here we change its ItemSource to another source, which we have init. before
                CopyQatSource(qatSource, qatLocal);
                UpdateExtraQatContent();
            }
        }

        /// <summary>
        /// Refreshes the current QAT 
        /// </summary>
        public static void UpdateCurrentQATUsingInternalSource()
        {
            QuickAccessToolBarSource source = null;
            if (QATSources.TryGetValue(s_currentQatSourceKey, out source) && source != null)
                UpdateCurrentQat(s_currentQatSourceKey, source);
        }

        /// <summary>
        /// Resets all the QAT contents, which was made by the user, so it reverts back
        /// to its default state.
        /// </summary>
        public static void ResetQatContents()
        {
            // Order matters: persisted states and caches are cleared before the loop so
            // GetQatSource rebuilds every source from the reset resources.
            ComponentManager.QuickAccessToolBarLocation = QuickAccessToolBarLocation.AboveRibbon;
            InvRibbonPersistMgr.GetRibbonPersistMgr().ClearQATStates();
            // Clear all the cached data
            QATSources.Clear();
            QATPersistentSource.Clear();
            // Clear all the cached customization data from the ribbon resources
            Module.ResetQatResources();

            foreach(string ribbonName in CommonPage.Instance.RibbonDictionary.Keys)
            {
                // Force reload QAT sources
                QuickAccessToolBarSource qatSource = GetQatSource(ribbonName);
                // Rebuilt sources get the file-new split button again, since clearing the cache
                // dropped the earlier replacement.
                ReplaceQatStandardItem(ribbonName,
                        qatSource,
                        QuickAccessStandardCommands.AppFile,
                        m_fileNewItem.Clone());

                if (ribbonName == s_currentQatSourceKey)
                    CopyQatSource(qatSource, ComponentManager.QuickAccessToolBar);

            }
        }
        #endregion

        #region Model operation dependent methods

        /// <summary>
        /// Removes specified RibbonItem from the QAT.
        /// </summary>
        /// <param name="item">RibbonItem to be removed.</param>
        /// <param name="qat"> QAT to be adjusted.</param>
        public static void RemoveQatItem(RibbonItem item, QuickAccessToolBarSource qat)
        {
            RibbonItem toBeRemoved = null;
            // The last item with a matching id wins; if none matches, toBeRemoved stays null and
            // the calls below are skipped by the catch.
            foreach (RibbonItem ri in qat.Items)
            {
                if (String.Equals(ri.Id, item.Id))
                    toBeRemoved = ri;
            }
            try
            {
                // Default commands are removed by clearing their flag in DefaultCommands rather
                // than by deleting the item.
                if (IsDefaultQATCommand(toBeRemoved, qat))
                {

                    #region Reducing source default command
                    if (String.Equals(toBeRemoved.Id,
                                QuickAccessToolBarSource.StandardCommandId(QuickAccessStandardCommands.AppFile)))
                        qat.DefaultCommands -= QuickAccessStandardCommands.AppFile;

                    if (String.Equals(toBeRemoved.Id,
                        QuickAccessToolBarSource.StandardCommandId(QuickAccessStandardCommands.DocumentSave)))
                        qat.DefaultCommands -= QuickAccessStandardCommands.DocumentSave;

                    if (String.Equals(toBeRemoved.Id,
                        QuickAccessToolBarSource.StandardCommandId(QuickAccessStandardCommands.Undo)))
                        qat.DefaultCommands -= QuickAccessStandardCommands.Undo;

                    if (String.Equals(toBeRemoved.Id,
                        QuickAccessToolBarSource.StandardCommandId(QuickAccessStandardCommands.Redo)))
                        qat.DefaultCommands -= QuickAccessStandardCommands.Redo;

                    if (String.Equals(toBeRemoved.Id,
                        QuickAccessToolBarSource.StandardCommandId(QuickAccessStandardCommands.Help)))
                        qat.DefaultCommands -= QuickAccessStandardCommands.Help;

                    #endregion
                }
                else if (IsStandardQATItem(item, qat))
                {
                    // This test uses the passed item while removal uses the matching item found in
                    // the toolbar.
                    qat.RemoveStandardItem(toBeRemoved);
                }
                else
                {
                    #region This is an added item
                    qat.Items.Remove(toBeRemoved);
                    #endregion
                }
            }
            catch (Exception )
            {

            }
        }
        #endregion

        public static void FindAllQATComboByID(string strInternalCmdName, ref System.Collections.ObjectModel.Collection<RibbonItem> ComboItems)
        {
            foreach (QuickAccessToolBarSource qat in QATSources.Values)
            {
                if (qat == null)
                    continue;

                foreach (RibbonItem item in qat.Items)
                {
                    // Matching here is case sensitive, unlike FindQATItemByID, which ignores case.
                    if (string.Compare(item.Id, strInternalCmdName) == 0)
                    {
                        if (item is RibbonCombo)
                            ComboItems.Add(item);
                    }
                }
            }
        }

        public static RibbonItem FindQATItemByID(string strInternalCmdName)
        {
            // Each lookup reloads the current source from cached states before searching it.
            QuickAccessToolBarSource qat = GetQatSource(s_currentQatSourceKey, null, true );
            if (qat != null)
            {
                foreach (RibbonItem item in qat.Items)
                {
                    if (string.Compare(item.Id, strInternalCmdName, true) == 0)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        #region Qat Source controll methods


        /// <summary>
        /// Gets the QAT source associated with the ribbon and performs initialization of the content only once.
        /// </summary>
        /// <param name="ribbon">RibbonId, which stands as a key for storing the available QAT sources.</param>
        /// <returns>The cached or initialized QuickAccessToolBarSource.</returns>
        public static QuickAccessToolBarSource GetQatSource(string ribbon)
        {
            return GetQatSource(ribbon, null, false);

        }
        /// <summary>
        /// Gets the best QAT source based on the ribbon name and customize Xml string. 
        ///<preconditions>
        /// Customized xml string is supposed to match the ribbon name specified in the string.
        /// Ribbon name is expected to exists in the ribbon collection.
        /// Ribbon name is supposed to be valid.
        ///</preconditions>
        ///<postconditions>
        /// If the ribbon name exists and there is not preexisting source one is created.
        /// If cached states are requested the returned QAT source is filled with them.
        /// Otherwise, if customized string is available the returned QAT source is filled with it's contents.
        ///</postconditions>
        /// </summary>
        /// <param name="ribbon">RibbonName, which stands as a key for storing the available QAT sources.</param>
        /// <param name="strCustomizeXmlString">String to customize the ribbon.</param>
        /// <param name="bFromCachedStates">Load the QAT content from the cached states.</param>
        /// <returns>The cached or initialized QuickAccessToolBarSource</returns> 
        public static QuickAccessToolBarSource GetQatSource(string ribbon, string strCustomizeXmlString, bool bFromCachedStates)
        {
            // Default QAT for everyRibbon has to be created if no QAT is cached
            if (!string.IsNullOrEmpty(ribbon) && !QATSources.ContainsKey(ribbon))
            {
                // A ribbon missing from the resources throws here, so callers must pass names that
                // exist in Module.QatResources.
                object sourceAsObject = Module.QatResources[ribbon];

                if (sourceAsObject == null)
                {
                    throw new NullReferenceException();
                }

                if (sourceAsObject is QuickAccessToolBarSource)
                {
                    QuickAccessToolBarSource baseSource = sourceAsObject as QuickAccessToolBarSource;
                    if (baseSource != null)
                    {
                        // The resource source is cloned so per-ribbon initialization and user
                        // changes never alter the shared resource object.
                        QuickAccessToolBarSource sourceCopy = (QuickAccessToolBarSource)
                            baseSource.Clone();
                        InitializeQatSource(sourceCopy, ribbon);
                        QATSources.Add(ribbon, sourceCopy);
                    }
                    else
                    {
                        throw new InvalidCastException();
                    }
                }
            }
            // An empty ribbon name skips the creation block and finds no source here, and so does
            // a resource that is not a QuickAccessToolBarSource: both give null.
            QuickAccessToolBarSource qatSource = GetAvailabeQatSource(ribbon);
            // Loading runs only when a customization string or cached states are requested; a
            // plain lookup returns the source as cached.
            if (strCustomizeXmlString != null || bFromCachedStates)
            {
                if (qatSource != null )
                {
                    LoadQat(qatSource, ribbon, strCustomizeXmlString, bFromCachedStates);
                }
            }

            return qatSource;
        }

        private static void LoadQat(QuickAccessToolBarSource qat, string ribbon, string strCustomizeXmlString, bool bFromCachedStates)
        {

            // Tell Ribbon framework about our intention to use our persistent object, by replacing
            QuickAccessToolBarSource ribbonQAT = ComponentManager.QuickAccessToolBar;
            // The framework's own persistence override is saved here and put back after loading,
            // so the custom persistent source is active only while this ribbon's QAT is loaded.
            IPersistentObjectSource ribbonPersistentSource = ribbonQAT.PersistenceOverride;
            ribbonQAT.PersistenceOverride = s_qatPersistentSource;
            string origrbn = QATPersistentSource.CurrentRibbon;
            // CurrentRibbon is switched to the ribbon being loaded and restored afterwards, so
            // persistence calls made during loading are recorded under that ribbon. An exception
            // from the load would skip both restorations.
            QATPersistentSource.CurrentRibbon = ribbon;

            InvRibbonPersistMgr ribActPersisMgr = InvRibbonPersistMgr.GetRibbonPersistMgr();
            if (ribActPersisMgr != null)
            { 
                if (bFromCachedStates)
                    ribActPersisMgr.LoadQATFromCachedStates(qat, ribbon, s_qatPersistentSource);
                else
                    ribActPersisMgr.LoadQAT(strCustomizeXmlString, qat, ribbon, s_qatPersistentSource);
            }

            // Unplug the custom persistent source from taking persistent actions in the future

            ribbonQAT.PersistenceOverride = ribbonPersistentSource;
            QATPersistentSource.CurrentRibbon = origrbn;
        }
        /// <summary>
        /// Clears the items from QAT.
        /// </summary>
        /// <param name="qat">QAT to be cleared.</param>
        private static void ClearQatContent(QuickAccessToolBarSource qat)
        {
            List<RibbonItem> qatItems = new List<RibbonItem>();
            // Standard items are copied to a list first because removing them while enumerating
            // StandardCommands would break the enumeration.
            foreach (RibbonItem item in qat.StandardCommands)
            {
                qatItems.Add(item);
            }

            foreach (RibbonItem item in qatItems)
            {
                qat.RemoveStandardItem(item);
            }
        }

        #endregion

        #region QAT sources initializing Methods

        /// <summary>
        /// Gets previously built QAT source.
        /// </summary>
        /// <param name="ribbonId">Ribbon id.</param>
        /// <returns></returns>
        protected static QuickAccessToolBarSource GetAvailabeQatSource(string ribbonId)
        {
            if (QATSources.ContainsKey(ribbonId))
            {
                return s_qatSources[ribbonId];
            }

            // If there is not such source return null.
            return null;
        }
        /// <summary>
        /// Replaces standard item icon according to presently used IDM color scheme.
        /// </summary>
        /// <param name="item">Item whose small and large icons are replaced.</param>
        private static void ReplaceStandardQatIcon(RibbonItem item)
        {
            string translatedCmdId = GlobalCommandHandler.TranslateCommandId(item.Id);
            item.Image = (ImageSource)InvFlowRibbonUtil.Image(
                translatedCmdId, false);
            item.LargeImage = (ImageSource)InvFlowRibbonUtil.Image(
                translatedCmdId, true);
        }
        /// <summary>
        /// Initializes file new button items.
        /// </summary>
        /// <param name="strItemTypeKeys">Document type key.</param>
        /// <param name="strNames">Text.</param>
        /// <param name="smallImages">Small icon handles.</param>
        /// <param name="images">Large icon handles.</param>
        /// <param name="strInternalNames">Internal command name.</param>
        public static void InitializeQatFileNewItems(string[] strItemTypeKeys,
            string[] strNames, IntPtr[] smallImages, IntPtr[] images, string[] strInternalNames)
        {


            // A fresh split button replaces the one built in the static constructor, so entries
            // from earlier calls are not kept.
            m_fileNewItem = new InvFlowRibbonSplitButton();
            m_fileNewItem.IsSynchronizedWithCurrentItem = false;
            m_fileNewItem.Id = (string)s_fileNewCmd;
            m_fileNewItem.ShowImage = true;
            m_fileNewItem.ShowText = false;
            m_fileNewItem.IsSplit = true;
            m_fileNewItem.ListImageSize = RibbonImageSize.Large;
            m_fileNewItem.Text = (string)ResourceModules.StringResources["QatFileNewName"];
            m_fileNewItem.IsVisible = true;

            // The icon is set after the id, because the themed image is found through the
            // translated id.
            ReplaceStandardQatIcon(m_fileNewItem);
            InvFlowRibbonUtil.InitializeButton(m_fileNewItem, false);

            // All arrays are indexed by the names count and must be at least as long; the image
            // arrays may be null, giving zero handles.
            int count = strNames.Length;
            for (int i = 0; i < count; i++)
            {
                InitializeQatFileNewItem(strItemTypeKeys[i], strNames[i], strInternalNames[i],
                    smallImages != null ? smallImages[i] : System.IntPtr.Zero,
                    images != null ? images[i] : System.IntPtr.Zero);
            }
 
            // Replace standard QAT commands for all Sources
            ReplaceQatFileNew();
        }
        /// <summary>
        /// Initializes QAT RibbonItem that represents item, which can be added to the FileNew
        /// command drop down.
        /// </summary>
        /// <param name="typeKey">Document type key.</param>
        /// <param name="text">New Item name.</param>
        /// <param name="uid">Internal name of the command.</param>
        /// <param name="hIcon">New Item small icon.</param>
        /// <param name="hLargeIcon">New Item large icon.</param>
        protected static void InitializeQatFileNewItem(string typeKey,
            string text, string uid, IntPtr hIcon, IntPtr hLargeIcon)
        {
            #region Initialization
            InvFlowRibbonCommandItem item = new InvFlowRibbonCommandItem();
            ContentUtil.InitializeFileNewItem(item, typeKey, text, uid, hIcon, hLargeIcon);
            item.ToolTip = "";
            // Add an instance of the File New item into the drop-down list.
            m_fileNewItem.Items.Add(item);
            #endregion
        }
        /// <summary>
        /// Sets the initial state of the QAT source.
        /// </summary>
        /// <param name="source">Source that has to be initialized.</param>
        /// <param name="ribbonName">Gives the information</param>
        protected static void InitializeQatSource(QuickAccessToolBarSource source, string ribbonName)
        {
            if (source != null)
            {
                // Collects items and separators in their original order before the source is
                // rearranged.
                List<RibbonItem> separatorList = new List<RibbonItem>();

                foreach (RibbonItem item in source.Items)
                {
                    if (item is RibbonSeparator)
                    {
                        // Separator found
                        separatorList.Add(item);
                        continue;
                    }

                    // some items must be replaced in their source by an object arranged to update on some event
                    InvFlowRibbonUtil.InitializeButton(item, false);
                    separatorList.Add(item);
                    QATPersistentSource.Add(ribbonName, item);
                }

                // A separator exists in the begining and the end of items, according to UI regulations
                // this behavior is repeated for every group of items i.e. separated by the separator
                bool bWasSeparator = false;

                // Catch default ribbon QAT items - if their source is the same like standardCommands, we will find them there
               Dictionary<QuickAccessStandardCommands, RibbonItem> defaultItems = null;
                    try
                    {
                        defaultItems = ExtractDefaultItems(source);
                    }
                    catch (Exception)
                    {
                    }

                    if (defaultItems != null)
                    {
                        foreach (RibbonItem item in separatorList)
                        {
                            // Default commands stay where they are and only get themed icons.
                            if (defaultItems.ContainsValue(item))
                            {
                                ReplaceStandardQatIcon(item);

                                continue;
                            }


                            if (item is RibbonSeparator)
                            {
                                bWasSeparator = true;
                                // Separators are dropped and remembered, then re-added before the
                                // next moved item, so grouping survives the move into standard
                                // items.
                                source.Items.Remove(item);
                                continue;
                            }
                            source.Items.Remove(item);
                            source.AddStandardItem(item);

                            // Adding a separator before the group of items
                            // in the UI it should be after the previous separator
                            if (bWasSeparator)
                            {
                                source.AddSeparatorBeforeItem(item);
                                bWasSeparator = false;
                            }
                        }
                    }
                    if (bWasSeparator)
                    {
                        // A separator at the end with no item after it is re-added at the end of
                        // the list.
                        source.Items.Add(new RibbonSeparator());
                    }
                    // Separators are recorded for persistence only when the persistent source asks
                    // for them.
                    if (QATPersistentSource.MustCheckForSeparators(ribbonName))
                    {
                        foreach (RibbonItem item in source.Items)
                        {
                            if (item is RibbonSeparator)
                            {
                                QATPersistentSource.Add(ribbonName, item);
                            }
                        }
                    }

                // By default - no custom commands are enabled
                source.IsShowMenuBarCommandVisible = false;
            }
        }

        /// <summary>
        /// Save all the DefaultStandardCommands in a dictionary, which can be
        /// effectively managed
        /// </summary>
        /// <param name="source">QAT source from which every StandardCommand is extracted</param>
        /// <returns>The collection of all StandardCommands</returns>
        protected static Dictionary<Autodesk.Windows.ToolBars.QuickAccessStandardCommands, RibbonItem>
            ExtractDefaultItems(QuickAccessToolBarSource source)
        {
            Dictionary<Autodesk.Windows.ToolBars.QuickAccessStandardCommands, RibbonItem> defaultItems
                = new Dictionary<Autodesk.Windows.ToolBars.QuickAccessStandardCommands, RibbonItem>();

            ExtractDefaultItem(source, Autodesk.Windows.ToolBars.QuickAccessStandardCommands.AppFile, ref defaultItems);
            ExtractDefaultItem(source, Autodesk.Windows.ToolBars.QuickAccessStandardCommands.DocumentSave, ref defaultItems);
            ExtractDefaultItem(source, Autodesk.Windows.ToolBars.QuickAccessStandardCommands.Undo, ref defaultItems);
            ExtractDefaultItem(source, Autodesk.Windows.ToolBars.QuickAccessStandardCommands.Redo, ref defaultItems);
            ExtractDefaultItem(source, Autodesk.Windows.ToolBars.QuickAccessStandardCommands.Help, ref defaultItems);

            return defaultItems;
        }

        /// <summary>
        /// Check and cache specific standard command
        /// </summary>
        /// <param name="source">QAT source from which the standard command is extracted</param>
        /// <param name="cmd">Standard command for which we search</param>
        /// <param name="defaultItems">Cache to store the found standard command</param>
        protected static void ExtractDefaultItem(
            QuickAccessToolBarSource source, QuickAccessStandardCommands cmd,
            ref Dictionary<QuickAccessStandardCommands, RibbonItem> defaultItems)
        {
            // Only commands whose flag is fully set in DefaultCommands are extracted; a duplicate
            // command would throw in Add.
            if ((source.DefaultCommands & cmd) == cmd)
            {
                defaultItems.Add(cmd, source.FindStandardCommand(cmd));
            }
        }

        #endregion

        #region QAT Controls Persistency methods

        /// <summary>
        /// Save QAT state to local cache.
        /// </summary>
        /// <returns>False if an error occured, true otherwise.</returns>
        public static bool SaveCurrentQATStates()
        {
            // Identify the correct data source.
            if (CommonPage.Instance.ActiveRibbon != null)
            {
                // The indexer throws when the active ribbon id is missing from the dictionary;
                // that throw is not caught here.
                InvFlowRibbonControl invRibCtrl = CommonPage.Instance.RibbonDictionary[CommonPage.Instance.ActiveRibbon.Id];
                if (invRibCtrl != null)
                {
                    try
                    {
                        QuickAccessToolBarSource qatSrc = GetQatSource(invRibCtrl.Id);
                        InvRibbonPersistMgr ribbonPersistMgr = InvRibbonPersistMgr.GetRibbonPersistMgr();
                        QuickAccessToolBarSource currQAT = ComponentManager.QuickAccessToolBar;
                        // The live toolbar is copied back into the cached source so the saved
                        // state matches what the user sees.
                        qatSrc.CopyFrom(ComponentManager.QuickAccessToolBar);
                        ribbonPersistMgr.SaveQATState(qatSrc,
                            invRibCtrl.Id, s_qatPersistentSource);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                // Returns true even when no ribbon control is registered for the active id,
                // although nothing was saved then.
                return true;

            }
            return false;
        }



        #endregion
    }
}
