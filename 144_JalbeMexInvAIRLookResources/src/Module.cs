/*
 * Supplies lazily loaded resource dictionaries. Ribbon resources come from a packaged XAML file.
 * Tooltip resources come from the InvRibbonUIResources module, after its tooltip path has been set
 * from InvFlowRibbonUtil.MessageDispatcher.
 */
using System;
using System.Windows;

namespace JalbeMex.InvAIRLookResources
{
    public class Module
    {
        private static ResourceDictionary mResourceDictionary;
        public static ResourceDictionary Resources
        {
            get
            {
                if (mResourceDictionary == null)
                {
                    Uri uri = new Uri("/InvAIRLookResources;component/Resources/Ribbon/Resource.xaml",
                                       System.UriKind.RelativeOrAbsolute);
                    // Any load failure is swallowed and null is returned; because the field stays
                    // null, the load is tried again on the next access.
                    try
                    {
                        mResourceDictionary = (ResourceDictionary)Application.LoadComponent(uri);
                    }
                    catch (ArgumentNullException e)
                    {

                    }
                    catch (System.ArgumentException e)
                    {

                    }
                    catch (Exception e)
                    {

                    }
                }
                return mResourceDictionary;
            }
        }

        private static ResourceDictionary mToolTipResourceDictionary;
        private static string mToolTipPath;
        public static ResourceDictionary ToolTipResources
        {
            get
            {
                if (mToolTipResourceDictionary == null)
                {
                    // The path must be set before TooltipResources is read, so reading ToolTipPath
                    // here also fetches the path first.
                    InvRibbonUIResources.ResourceModules.TooltipPath = ToolTipPath;
                    mToolTipResourceDictionary = InvRibbonUIResources.ResourceModules.TooltipResources;
                }
                return mToolTipResourceDictionary;
            }
        }
        public static string ToolTipPath
        {
            get
            {
                if (mToolTipPath == null)
                {
                    // If the dispatcher leaves the path null, it is asked again on the next read.
                    InvFlowRibbonUtil.MessageDispatcher.GetToolTipUri(ref mToolTipPath);
                }
                return mToolTipPath;
            }
        }
    }
}
