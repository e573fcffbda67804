/*
 * Loads an animated .ani cursor from the global settings folder through the Win32
 * LoadCursorFromFile call and sets it as the cursor of a document's MDI child window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Components.Framework.Objects;


namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities
{
  public class AnimatedCursor
  {
    [DllImport("User32.dll")]
    static extern IntPtr LoadCursorFromFile(String str);
    public static void SetCursor(Document freewayDocument)
    {
      string filePath = "";
      filePath = Path.Combine(Autodesk.Catalyst.Components.Core.Utility.Configuration.GlobalSettingsLocation.FullName, "Design Data\\Loader2.ani");

      IntPtr ptr = LoadCursorFromFile(filePath);
      // If the file fails to load, the handle is zero and this constructor throws, because Cursor
      // rejects IntPtr.Zero.
      Cursor goodCursor = new Cursor(ptr);
      freewayDocument.MDIChild.Cursor = goodCursor;
    }
  }
}
