using System;

using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.MaterialSelector.Properties;
using Autodesk.Catalyst.Components.OverlayControls.PlugIn;

namespace Autodesk.Catalyst.Components.MaterialSelector.Plugin
{
   /// <summary>Custom PlugIn</summary>
   public class MaterialSelectorPlugin : IPlugIn
   {
 
       #region Constructors

      public MaterialSelectorPlugin()
      {
      }

      #endregion

      #region IPlugIn Members (interface)

      /// <summary>Unique Identifier is used as PlugIn ID</summary>
      /// <returns>Universal unique identifier</returns>
      string IPlugIn.UniqueIdentifier
      {
         // The shared identifier is the ID the host uses for this plug-in, so it must stay stable
         // across builds.
         get { return Globals.UniqueIdentifier; }
      }

      /// <summary>Get plugin flags</summary>
      PlugInFlags IPlugIn.Flags
      {
         // Marks the plug-in as user-interface only; every lifecycle hook below is left empty, so
         // loading it registers no commands, types or settings.
         get { return PlugInFlags.UserInterface; }
      }

      /// <summary>On Activate hook</summary>
      void IPlugIn.OnActivate(IApplication application)
      {
      }

      /// <summary>On Deactivate hook</summary>
      void IPlugIn.OnDeactivate()
      {
      }

      /// <summary>Called when commands are being created</summary>
      void IPlugIn.OnCreateCommands()
      {
      }

      /// <summary>Called when commands are about to be destroyed</summary>
      void IPlugIn.OnDestroyCommands()
      {
      }

      /// <summary>Called when UI is being created</summary>
      void IPlugIn.OnCreateUI()
      {
      }

      /// <summary>Called when UI is being destroyed</summary>
      void IPlugIn.OnDestroyUI()
      {
      }

      /// <summary>This plugin registers no type factories</summary>
      RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
      {
         // Null means no type factories are registered.
         get { return null; }
      }

      /// <summary>Called when properties UI is being created</summary>
      void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
      {
      }

      /// <summary>Some plugins may have settings. We don't.</summary>
      IFrameworkSettings IPlugIn.Settings
      {
         get { return null; }
      }
      #endregion
   }

}
