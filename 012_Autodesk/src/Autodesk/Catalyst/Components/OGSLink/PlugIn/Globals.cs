/*
 * Keeps plug-in-wide static values, among them the identifier that PlugIn.UniqueIdentifier
 * returns.
 */
namespace Autodesk.Catalyst.Components.OGSLink.PlugIn
{
  using System;
  using Autodesk.Catalyst.Components.Interfaces.Framework;
  using Autodesk.Catalyst.Components.Interfaces.Names;
  using Autodesk.Catalyst.Components.Interfaces.Types;
  using Autodesk.Catalyst.Components.OGSLink;

  public class Globals
  {
    /// <summary>
    /// Set once by the static initializer to the simple name of the assembly that contains Globals,
    /// without version or culture.
    /// </summary>
    public static string UniqueIdentifier = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

    #region Nested types

    public class RegisteredTypeFactories
    {
      public static System.ValueType Default = null;
    }

    #endregion
  }
}
