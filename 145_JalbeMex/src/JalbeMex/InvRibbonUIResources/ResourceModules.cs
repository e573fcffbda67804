/*
 * Loads WPF resource dictionaries from XAML component URIs the first time each property is read,
 * and keeps them in static fields. Every property shares one loader, which turns any load failure
 * into null. Because the cache test is a null check, a failed load is tried again on the next
 * read. OverrideFlowResources hooks the ribbon module's menu and string lookups to this class, and
 * its string lookup reuses the same cached string dictionary.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvRibbonUIResources
{
  public class ResourceModules
  {
    /// <summary>
    /// This is the default tooltip URI. Change it through TooltipPath before TooltipResources is
    /// first read, because the dictionary is cached after that read.
    /// </summary>
    private static string mTooltipPath = "/InvRibbonUIResources;component/Resources/Tooltips.xaml";
    private static ResourceDictionary mMenuResources;
    private static ResourceDictionary mStringResources;
    private static ResourceDictionary mTaskDialogResources;
    private static ResourceDictionary mContextualMiniToolbarResources;
    private static ResourceDictionary mTooltipResources;
    private static ResourceDictionary mFlowMenuResource;

    public static ResourceDictionary MenuResources
    {
      get
      {
        // A null field means the dictionary is not loaded yet, or its last load failed.
        if (ResourceModules.mMenuResources == null)
          ResourceModules.mMenuResources = ResourceModules.LoadResourceDirectionary("/InvRibbonUIResources;component/Resources/MenuRes.xaml");
        return ResourceModules.mMenuResources;
      }
    }

    public static ResourceDictionary StringResources
    {
      get
      {
        if (ResourceModules.mStringResources == null)
          ResourceModules.mStringResources = ResourceModules.LoadResourceDirectionary("/InvRibbonUIResources;component/Resources/StringRes.xaml");
        return ResourceModules.mStringResources;
      }
    }

    public static ResourceDictionary TaskDialogResources
    {
      get
      {
        if (ResourceModules.mTaskDialogResources == null)
          ResourceModules.mTaskDialogResources = ResourceModules.LoadResourceDirectionary("/InvRibbonUIResources;component/Resources/FWxTaskDialogs.xaml");
        return ResourceModules.mTaskDialogResources;
      }
    }

    public static ResourceDictionary ContextualMiniToolbarResources
    {
      get
      {
        if (ResourceModules.mContextualMiniToolbarResources == null)
          ResourceModules.mContextualMiniToolbarResources = ResourceModules.LoadResourceDirectionary("/InvRibbonUIResources;component/Resources/ContextualMiniToolbar.xaml");
        return ResourceModules.mContextualMiniToolbarResources;
      }
    }

    public static string TooltipPath
    {
      get
      {
        return ResourceModules.mTooltipPath;
      }
      set
      {
        ResourceModules.mTooltipPath = value;
      }
    }

    public static ResourceDictionary TooltipResources
    {
      get
      {
        // This reads the tooltip path in effect at the moment of the first successful load.
        // Changing the path later has no effect on the cached dictionary.
        if (ResourceModules.mTooltipResources == null)
          ResourceModules.mTooltipResources = ResourceModules.LoadResourceDirectionary(ResourceModules.mTooltipPath);
        return ResourceModules.mTooltipResources;
      }
    }

    /// <summary>
    /// UriKind.RelativeOrAbsolute accepts both relative component paths and absolute URIs. Every
    /// exception is caught, so callers receive null instead of an exception and must expect a null
    /// dictionary.
    /// </summary>
    private static ResourceDictionary LoadResourceDirectionary(string uri)
    {
      ResourceDictionary resourceDictionary = (ResourceDictionary) null;
      try
      {
        // If the XAML root is not a ResourceDictionary, the cast throws InvalidCastException. The
        // general catch below handles it, and the method returns null.
        resourceDictionary = (ResourceDictionary) Application.LoadComponent(new Uri(uri, UriKind.RelativeOrAbsolute));
      }
      catch (ArgumentNullException)
      {
      }
      catch (ArgumentException)
      {
      }
      catch (Exception)
      {
      }
      return resourceDictionary;
    }

    /// <summary>
    /// After this call, the ribbon module's menu and string lookups go through the two private
    /// methods below.
    /// </summary>
    public static void OverrideFlowResources()
    {
      Module.FlowMenuResourceOverrider = new Module.delegate_FlowMenuResource(ResourceModules.FlowMenuResource);
      Module.FlowStringResourceOverrider = new Module.delegate_FlowStringResource(ResourceModules.FlowStringResource);
    }

    private static Menu FlowMenuResource(object key)
    {
      if (ResourceModules.mFlowMenuResource == null)
        ResourceModules.mFlowMenuResource = ResourceModules.LoadResourceDirectionary("/InvRibbonUIResources;component/Resources/FlowMenuResource.xaml");
      // This returns null when the key is missing or when the entry is not a Menu.
      return ResourceModules.mFlowMenuResource[key] as Menu;
    }

    private static string FlowStringResource(object key)
    {
      // This uses the same cached string dictionary that AssertUtil reads its captions from.
      return ResourceModules.StringResources[key] as string;
    }
  }
}
