/*
 * Switches the ribbon's model home page between solid, surface and assembly modes by showing or
 * hiding its solid and surface command groups and moving the chosen mode button to the front of
 * the mode split button. One lazily created instance holds the home page and its three groups,
 * which are looked up by identifier on the first DisplayMode call and reused after that.
 * DisplayMode takes the home page off the ribbon, edits it, then adds it back and sets it as home.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.MiscCommands
{
    class GroupModeSelectionManager
    {
        /// <summary>
        /// Shared instance; the private constructor leaves GetInstance as the only place an
        /// instance is made.
        /// </summary>
        static GroupModeSelectionManager mGroupModeSelectionManager = null;

        RibbonPage mHomePage = null;
        RibbonPageGroup mGroupModePageGroup = null;
        RibbonPageGroup mSolidCommandsPageGroup = null;
        RibbonPageGroup mSurfaceCommandsPageGroup = null;
        /// <summary>
        /// Set once the search has run, so the lookup happens on the first DisplayMode call only,
        /// whatever it found.
        /// </summary>
        bool mbRibbonGroupSearched = false;

        GroupModeSelectionManager()
        {

        }

        public static GroupModeSelectionManager GetInstance()
        {
            if (mGroupModeSelectionManager == null)
            {
                mGroupModeSelectionManager = new GroupModeSelectionManager();
            }
            return mGroupModeSelectionManager;
        }

        /// <summary>
        /// modeName is compared with the three mode command names and also with each split button
        /// item's UniqueIdentifier.
        /// </summary>
        public void DisplayMode(string modeName, ControlManager ctrlManager)
        {
            FindRibbonGroupofGroupModeButtons(ctrlManager);
            
            //Determine which ribbon group to hide
            ctrlManager.Ribbon.Pages.Remove(mHomePage);
            // If the mode name matches none of the mode commands, the groups are left as they are.
            // The page is still removed, re-added and made the home page below.
            if (modeName == Names.Commands.SolidModeSelectionCommand)
            {
                // The Contains checks keep each group on the page at most once, so calling again
                // with the same mode changes nothing; going from surface to solid removes the
                // surface group and adds the solid one.
                if (mHomePage.Groups.Contains(mSurfaceCommandsPageGroup))
                {
                    mHomePage.Groups.Remove(mSurfaceCommandsPageGroup);
                }

                if (!mHomePage.Groups.Contains(mSolidCommandsPageGroup))
                {
                    mHomePage.Groups.Add(mSolidCommandsPageGroup);
                }
            }
            else if (modeName == Names.Commands.SurfaceModeSelectionCommand)
            {
                if (mHomePage.Groups.Contains(mSolidCommandsPageGroup))
                {
                    mHomePage.Groups.Remove(mSolidCommandsPageGroup);
                }

                if (!mHomePage.Groups.Contains(mSurfaceCommandsPageGroup))
                {
                    mHomePage.Groups.Add(mSurfaceCommandsPageGroup);
                }
            }
            else if (modeName == Names.Commands.AssemblyModeSelectionCommand)
            {
                // Assembly mode shows both groups, as the home page is built.
                if (!mHomePage.Groups.Contains(mSolidCommandsPageGroup))
                {
                    mHomePage.Groups.Add(mSolidCommandsPageGroup);
                }

                if (!mHomePage.Groups.Contains(mSurfaceCommandsPageGroup))
                {
                    mHomePage.Groups.Add(mSurfaceCommandsPageGroup);
                }
            }

            //Search and bring intended button to the first position
            RibbonControlSplitButton GroupModeButton = mGroupModePageGroup.Controls[0] as RibbonControlSplitButton;
            // The mode group's first control is cast with as, so if it is not a split button, the
            // reordering is skipped and the page is still restored.
            if (GroupModeButton != null)
            {
                foreach (RibbonControl ctrl in GroupModeButton.Items)
                {
                    if (ctrl.UniqueIdentifier == modeName)
                    {
                        // Moving the item changes Items during the foreach, so the break right
                        // after the insert ends the loop before it steps again.
                        GroupModeButton.Items.Remove(ctrl);
                        GroupModeButton.Items.Insert(0, ctrl);
                        break;
                    }
                }
            }
            

            // The page is added back only after its groups and buttons are edited, and SetHomePage
            // then makes it the home page again.
            ctrlManager.Ribbon.Pages.Add(mHomePage);
            ctrlManager.Ribbon.Pages.SetHomePage();
        }

        void FindRibbonGroupofGroupModeButtons(ControlManager ctrlManager)
        {
            if (!mbRibbonGroupSearched)
            {
                ControlContexts ctrlContexts = ctrlManager.ControlContexts;
                // The home page is read from the control definitions of this named context.
                ControlContext ctrlContext = ctrlContexts["Autodesk.Catalyst.Freeway.UI.Commands"];
                ControlDefinitions ctrlDefintions = ctrlContext.ControlDefinitions;
                RibbonPages ribbonPages = ctrlDefintions.RibbonPages;
                foreach (RibbonPage page in ribbonPages)
                {
                    if (page.UniqueIdentifier == "Catalyst-Page-Model-Home")
                    {
                        mHomePage = page;
                        break;
                    }
                }

                // This loop reads mHomePage, so the page search above must have found the model
                // home page.
                foreach (RibbonPageGroup group in mHomePage.Groups)
                {
                    if (group.UniqueIdentifier == "Group-Mode")
                    {
                        // A group whose identifier is not found leaves its field null.
                        mGroupModePageGroup = group;
                    }
                    else if (group.UniqueIdentifier == "Group-Solid")
                    {
                        mSolidCommandsPageGroup = group;
                    }
                    else if (group.UniqueIdentifier == "Fusion Surfaces")
                    {
                        mSurfaceCommandsPageGroup = group;
                    }
                }

                mbRibbonGroupSearched = true;
            }
        }
    }
}
