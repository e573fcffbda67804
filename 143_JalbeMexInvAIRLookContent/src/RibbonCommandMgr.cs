using System;
using System.Collections.Generic;
using System.Windows;
using JalbeMex.InvAIRLookResources;
using Autodesk.Windows;
using Autodesk.Internal.Windows;
using System.Windows.Threading;
using System.Windows.Controls;

using Microsoft.Win32;
using System.Windows.Controls.Primitives;

using ToolTip = Autodesk.Internal.Windows.ToolTip;
using RibbonCommandHandler = Autodesk.Windows.RibbonCommandHandler;
using RibbonControl = Autodesk.Windows.RibbonControl;
using System.Windows.Markup;

namespace JalbeMex.InvAIRLookContent
{
    internal class InvRibbonCommand
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandId">id of the command.</param>
        /// <param name="bIsBuildIn">flag indicates if this command is build in framework.</param>
        public InvRibbonCommand(string commandId, bool bIsBuildIn)
        {
            mCommandId = commandId;
            mIsBuildIn = bIsBuildIn;
        }

        /// <summary>
        /// Returns the flag indicates whether the command is build in command.
        /// </summary>
        public bool IsBuildIn
        {
            get { return mIsBuildIn; }
        }

        private string mCommandId = string.Empty;
        private bool mIsBuildIn = false;
    }

    /// <summary>
    /// This is a helper class which provides some services about commands for command framework.
    /// It will recognize the build in command for framework.
    /// </summary>
    public static class InvRibbonCommandMgr
    {
        static InvRibbonCommandMgr()
        {
            // The map is seeded once per process; entries added later through AddBuildInCommand
            // stay for the life of the application.
            mCommands = new Dictionary<string,InvRibbonCommand>()
            {
                { "Switch_Windows", new InvRibbonCommand("Switch_Windows", true)},
                { "AppUserInterfaceCmd", new InvRibbonCommand("AppUserInterfaceCmd", true)},
                { "AppObjectVisibilityCmd", new InvRibbonCommand("AppObjectVisibilityCmd", true)}
            };
        }

        /// <summary>
        /// Retrieve the item by command Id.
        /// </summary>
        /// <param name="commandId"></param>
        /// <returns>return null if not found the command by the id.</returns>
        private static InvRibbonCommand CommandItem(string commandId)
        {
            InvRibbonCommand cmd;

            // TryGetValue throws on a null id, so callers must pass a non-null command id; an
            // unknown id yields null rather than an exception.
            if (mCommands.TryGetValue(commandId, out cmd))
            {
                return cmd;
            }

            return null;
        }

        /// <summary>
        /// Indicates if this command is build in command by framework.
        /// This is important because if it is not build in command, it have to get the handler for the command.
        /// Otherwise, an exception will come out since it cannot find the handler for the command when executed it.
        /// </summary>
        /// <param name="commandId"></param>
        /// <returns></returns>
        public static bool IsCommandBuildIn(string commandId)
        {
            InvRibbonCommand command = CommandItem(commandId);

            // An id that was never registered counts as not built in, so the caller falls back to
            // looking up its own handler.
            return (null != command) && command.IsBuildIn;
        }

        /// <summary>
        /// Add the build in command id to the management for the commands.
        /// The command which is added by this method will be recognized as build in command by framework.
        /// </summary>
        /// <param name="commandId">The id of the command</param>
        public static void AddBuildInCommand(string commandId)
        {
            // Dictionary.Add throws if the id is already registered, so each built-in command id
            // may be added only once, including the three seeded in the static constructor.
            mCommands.Add(commandId, new InvRibbonCommand(commandId, true));
        }


        // It only contains the build in command for framework.
        // Please ref it in constructor.
        // we add the switch windows comand id, since user used to use alt-w to call it.
        private static Dictionary<string, InvRibbonCommand> mCommands;
    }

    public static class ProgressiveTooltipService
    {
        static ProgressiveTooltipService()
        {
            m_ToolTip = null;
            m_bEnableDocTabTips = true;
            // This setter writes straight through to the shared tooltip settings, so the auto-play
            // default is applied when this class is first used.
            IsVideoToolClipAutoPlayEnabled = true;
        }

        public static void Show(string strContentXamlFile, string strContentKey)
        {
            RibbonItem item = new RibbonItem();
            // The key becomes the item id, which the item's tooltip resolver uses to find the
            // content; the XAML file argument is not used here.
            item.Id = strContentKey;

            // Any tooltip still open from a previous call is closed and dropped first, so the
            // check below always creates a fresh tooltip and only one is open at a time.
            Close(true);

            if (m_ToolTip == null)
            {
                m_ToolTip = new ToolTip();
            }

            m_ToolTip.DataContext = item;
            m_ToolTip.ContentSource = item.ToolTipResolver;
            m_ToolTip.IsHelpEnabled = true;
            m_ToolTip.IsOpen = true;
        }

        /// <summary>
        /// The flag is ignored; closing is always immediate, and the reference is cleared so
        /// IsProgressiveToolTipOpened reports false afterwards.
        /// </summary>
        public static void Close(bool bImmediately)
        {
            if (m_ToolTip != null)
            {
                m_ToolTip.IsOpen = false;
                m_ToolTip = null;
            }
        }
        /// <summary>
        /// false selects the basic tooltip settings, true the progressive (second-stage) ones; the
        /// setters and delay accessors follow the same split.
        /// </summary>
        public static bool GetShowToolTips(bool bSecondary)
        {
            if (!bSecondary)
            {
                return ComponentManager.ToolTipSettings.IsEnabled;
            }
            return ComponentManager.ToolTipSettings.IsProgressiveDisplayEnabled;
        }

        public static void SetShowToolTips(bool bSecondary, bool bEnabled)
        {
            if (!bSecondary)
            {
                ComponentManager.ToolTipSettings.IsEnabled = bEnabled;
            }
            else
            {
                ComponentManager.ToolTipSettings.IsProgressiveDisplayEnabled = bEnabled;
            }
        }

        public static int GetToolTipDelay(bool bSecondary)
        {
            if (!bSecondary)
            {
                return ComponentManager.ToolTipSettings.InitialShowDelay;
            }
            return ComponentManager.ToolTipSettings.ProgressiveDisplayDelay;
        }

        public static void SetToolTipDelay(bool bSecondary, int iDelay)
        {
            if (!bSecondary)
            {
                ComponentManager.ToolTipSettings.InitialShowDelay = iDelay;
            }
            else
            {
                ComponentManager.ToolTipSettings.ProgressiveDisplayDelay = iDelay;
            }
        }

        public static bool GetShowDocTabTooltips()
        {
            return m_bEnableDocTabTips;
        }

        public static void SetShowDocTabToolTips(bool bEnabled)
        {
            // The flag is cached here because only the getter reads it back; both the cache and
            // the tab bar must be set together to stay in step.
            m_bEnableDocTabTips = bEnabled;
            DocTabBar.IsToolTipEnabled = bEnabled;
        }

        public static bool IsVideoToolClipEnabled
        {
            get { return ToolTipHelpHandler.IsVideoToolClipEnabled; }
            set { ToolTipHelpHandler.IsVideoToolClipEnabled = value; }
        }

        public static bool IsVideoToolClipAutoPlayEnabled
        {
            get { return ComponentManager.ToolTipSettings.IsVideoToolClipAutoPlayEnabled; }
            set { ComponentManager.ToolTipSettings.IsVideoToolClipAutoPlayEnabled = value; }
        }

        public static void SetToolTipProperties(string strTitle, string strContent, string strShortcut, string strExpandedContent, IntPtr hExpandedImage)
        {
            InvFlowRibbonUtil.SetToolTipProperties(strTitle, strContent, strShortcut, strExpandedContent, hExpandedImage);
        }

        public static void SetToolTipPropertiesUri(string strTitle, string strContent, string strShortcut, string strExpandedContent, string strExpandedImageUri)
        {
            InvFlowRibbonUtil.SetToolTipPropertiesUri(strTitle, strContent, strShortcut, strExpandedContent, strExpandedImageUri);
        }

        public static bool IsProgressiveToolTipOpened()
        {

            // RAB has APIs for tooltip close and opened status, so call them first.
            if (!ToolTipHelpHandler.IsProgressiveToolTipOpened)
            {
                // When the framework reports nothing open, a tooltip shown through Show may still
                // be open, so that one is checked as well.
                if (m_ToolTip == null)
                {
                    return false;
                }

                return m_ToolTip.IsOpen;
            }
            else
                return true;
        }

        public static bool IsProgressiveToolClipOpened()
        {
            // A clip only counts as open while its progressive tooltip is open too.
            return (ToolTipHelpHandler.IsProgressiveToolTipOpened && ToolTipHelpHandler.IsProgressiveToolClipOpened);
        }

        private static ToolTip m_ToolTip;
        private static bool m_bEnableDocTabTips;
    }
}
