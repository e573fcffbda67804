using System;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.Windows.Threading;

using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

using JalbeMex.Util;
using System.Windows.Interop;
using JalbeMex.InvRibbonUIResources;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// Provides the resource dictionaries for the ribbon look.
    /// </summary>
    public class Module
    {
        // Resources for the application Button of the QAT
        private static ResourceDictionary mResourceDictionary = null;

        // Resources for the InfoCenter/Proxy Links.
        private static ResourceDictionary mInfoResourceDictionary = null;

        // Resources for the Balloons
        private static ResourceDictionary mBalloonResourceDictionary = null;

        // Resources for the Menu
        private static ResourceDictionary mMenuResourceDictionary = null;

        // Resources for the Statusbar Toobar
        private static ResourceDictionary mStatusbarToolbarDictionary = null;

        // Resources for the Environments to Toobar Mapping
        private static ResourceDictionary mEnvironmentToToolbarDictionary = null;

        // Theme - ResourceDictionary for this Module
        private static ResourceDictionary mThemes = null;

        /// <summary>
        /// Getter for the QAT ResourceDictionary aka QatResources.xaml
        /// </summary>
        public static ResourceDictionary QatResources
        {
            get
            {
                // if it hasn't been built yet, load the QAT resources
                if (mResourceDictionary == null)
                {
                    // The load is lazy and unsynchronized, which assumes access from the UI
                    // thread; two threads could each load a separate instance.
                    mResourceDictionary = LoadResourceDirectionary("/InvAIRLookContent;component/Resources/Qat/QatResources.xaml");
                }

                return mResourceDictionary;
            }
        }

        /// <summary>
        /// Getter for the "Search/Account resources" ResourceDictionary aka InfoCenter.xaml
        /// </summary>
        public static ResourceDictionary InfoCenterResources
        {
            get
            {
                // if it hasn't been built yet, load the InfoCenter resources
                if (mInfoResourceDictionary == null)
                {
                    // differentiate between full and LT version
                    if ("JalbeMex LT".Equals(InvUtil.GetProductNameWithEdition()))
                    {
                        mInfoResourceDictionary = LoadResourceDirectionary("/InvAIRLookContent;component/Resources/InfoCenter/InfoCenter_LT.xaml");
                    }
                    else
                    {
                        mInfoResourceDictionary = LoadResourceDirectionary("/InvAIRLookContent;component/Resources/InfoCenter/InfoCenter.xaml");
                    }
                }
                return mInfoResourceDictionary;
            }
        }

        /// <summary>
        /// Getter for the Balloon ResourceDictionary aka Balloons.xaml
        /// </summary>
        public static ResourceDictionary BalloonResources
        {
            get
            {
                // if it hasn't been built yet, load the Balloon resources
                if (mBalloonResourceDictionary == null)
                {
                    mBalloonResourceDictionary = LoadResourceDirectionary("/InvAIRLookContent;component/Resources/Balloon/Balloons.xaml");
                }

                return mBalloonResourceDictionary;
            }
        }

        /// <summary>
        /// Getter for the Menu ResourceDictionary
        /// </summary>
        public static ResourceDictionary MenuResources
        {
            get
            {
                // if it hasn't been built yet, take the Menu resources from the ribbon UI resources
                if (mMenuResourceDictionary == null)
                {
                    // The menu dictionary is taken from the shared ribbon UI resources rather than
                    // loaded from this assembly, so this cache holds whatever instance that module
                    // hands out.
                    mMenuResourceDictionary = ResourceModules.MenuResources;
                }
                return mMenuResourceDictionary;
            }
        }
    
        /// <summary>
        /// Getter for the Statusbar Toolbar ResourceDictionary
        /// </summary>
        public static ResourceDictionary StatusbarToolbarResources
        {
            get
            {
                // if it hasn't been built yet, load the Toolbar resources
                if (mStatusbarToolbarDictionary == null)
                {
                    mStatusbarToolbarDictionary = LoadResourceDirectionary("/InvAIRLookContent;component/Resources/Toolbar/StatusbarToolbar.xaml");
                }
                return mStatusbarToolbarDictionary;
            }
        }
    
        /// <summary>
        /// Getter for the Environment to Toobar Mapping ResourceDictionary
        /// </summary>
        public static ResourceDictionary EnvironmentToToolbarMapping
        {
            get
            {
                // if it hasn't been built yet, load the EnvironmentMapping resources
                if (mEnvironmentToToolbarDictionary == null)
                {
                    mEnvironmentToToolbarDictionary = LoadResourceDirectionary("/InvAIRLookContent;component/Resources/Toolbar/EnvironmentToToolbarMapping.xaml");
                }
                return mEnvironmentToToolbarDictionary;
            }
        }

        /// <summary>
        /// Getter for the Theme ResourceDictionary
        /// </summary>
        public static ResourceDictionary Themes
        {
            get
            {
                // if it hasn't been built yet, take the Theme resources
                if (mThemes == null)
                {
                    // All resource paths use the component syntax of the assembly named
                    // InvAIRLookContent, so renaming that assembly breaks every one of these
                    // loads.
                    mThemes = LoadResourceDirectionary("/InvAIRLookContent;component/Themes/generic.xaml");
                }
                return mThemes;
            }
        }

        /// <summary>
        /// creates a resource dictionary
        /// </summary>
        /// <param name="uri">path to the resource</param>
        /// <returns>resource dictionary</returns>
        public static ResourceDictionary LoadResourceDirectionary(string uri)
        {
            // Starting from null means every caught failure falls through to the same null result.
            ResourceDictionary dic = null;
            try
            {
                Uri resourceLocater = new Uri(uri, UriKind.RelativeOrAbsolute);
                // Application.LoadComponent resolves the pack-style path against this assembly,
                // and the cast assumes the XAML root is a ResourceDictionary; a different root
                // throws and is caught below.
                dic = (ResourceDictionary)Application.LoadComponent(resourceLocater);
            }
            catch (ArgumentNullException ex1)
            {
                Debug.WriteLine("LoadResourceDictionary: " + ex1.Message);
            }
            catch (ArgumentException ex2)
            {
                Debug.WriteLine("LoadResourceDictionary: " + ex2.Message);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("LoadResourceDictionary: " + ex.Message);
            }

            // Returns null when loading fails, so callers must handle null, and the caching
            // getters will retry the load on every access until it succeeds.
            return dic;
        }

#region Inventor Plugin Adapter

        /// <summary>
        /// enforces to reload the QAT resources, e.g. if the boarder changed
        /// </summary>
        public static void ResetQatResources()
        {
            // Clearing the field is enough to force a reload, because QatResources loads again on
            // its next access; anything already holding the old dictionary keeps it.
            mResourceDictionary = null;
        }
#endregion
    }
}
