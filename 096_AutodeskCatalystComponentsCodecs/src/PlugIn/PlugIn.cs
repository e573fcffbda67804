/*
 * Provides the framework's plug-in entry point for this assembly. Its identifier is the assembly's
 * simple name. OnActivate stores the application it is given, and every other hook does nothing.
 * Flags are the enum's default, and the type factories and settings are null. The Globals nested
 * classes declare no members.
 */
using System;
using System.Reflection;

using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Codecs.PlugIn
{
   public class Globals
   {
      /// <summary>
      /// Computed once when Globals is first used, from the name of the assembly that contains this
      /// code.
      /// </summary>
      public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

      public class RegisteredTypeFactories
      {
      }

      public class RegisteredTypes
      {
      }

      public class RegisteredTypeVersions
      {
      }

   }

   public class PlugIn : IPlugIn
   {
      private IApplication mApplication;

      public PlugIn()
      {
      }

      #region IPlugIn

      string IPlugIn.UniqueIdentifier
      {
         get { return Globals.UniqueIdentifier; }
      }

      PlugInFlags IPlugIn.Flags
      {
         // default(PlugInFlags) is the enum's zero value.
         get { return default(PlugInFlags); }
      }

      void IPlugIn.OnActivate(IApplication application)
      {
         // Kept in a field; no other shown member reads it.
         mApplication = application;
      }

      void IPlugIn.OnDeactivate()
      {
      }

      void IPlugIn.OnCreateCommands()
      {
      }

      void IPlugIn.OnDestroyCommands()
      {
      }

      void IPlugIn.OnCreateUI()
      {
      }

      void IPlugIn.OnDestroyUI()
      {
      }

      RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
      {
         get { return null; }
      }

      void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
      {
      }

      IFrameworkSettings IPlugIn.Settings
      {
         get { return null; }
      }

      #endregion
   }
}
