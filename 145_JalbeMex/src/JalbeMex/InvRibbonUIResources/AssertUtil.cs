/*
 * Provides static debug helpers. A process-wide switch decides whether assertion messages go to a
 * dialog or to the trace output. Warning and error captions are read from the shared string
 * resources on first use and then cached. Calls marked Conditional are removed by the compiler
 * unless DEBUG, or TRACE for WriteLine, is defined.
 */
using System.Diagnostics;
using System.Windows;

namespace JalbeMex.InvRibbonUIResources
{
  public sealed class AssertUtil
  {
    /// <summary>
    /// This static field is shared by every caller in the process and starts out true.
    /// </summary>
    private static bool bUsingAssertDialog = true;
    private static string debugWarning;
    private static string debugError;

    public static bool UsingAssertDialog
    {
      get
      {
        return AssertUtil.bUsingAssertDialog;
      }
      set
      {
        AssertUtil.bUsingAssertDialog = value;
      }
    }

    private static string DebugWarning
    {
      get
      {
        // The lookup is cached only when it gives a non-empty string. A missing key or a
        // non-string entry gives null through `as`, so the lookup runs again on the next read.
        if (string.IsNullOrEmpty(AssertUtil.debugWarning))
          AssertUtil.debugWarning = ResourceModules.StringResources[(object) "Assert_DebugWarning"] as string;
        return AssertUtil.debugWarning;
      }
    }

    private static string DebugError
    {
      get
      {
        if (string.IsNullOrEmpty(AssertUtil.debugError))
          AssertUtil.debugError = ResourceModules.StringResources[(object) "Assert_DebugError"] as string;
        return AssertUtil.debugError;
      }
    }

    /// <summary>
    /// Calls to this method are compiled away in any calling assembly built without the DEBUG
    /// symbol.
    /// </summary>
    [Conditional("DEBUG")]
    public static void Assert(bool condition, FailureType type, string message)
    {
      // When the dialog mode is switched off, the message goes to any attached Trace listeners.
      if (!AssertUtil.UsingAssertDialog)
        Trace.WriteLine(message);
    }

    [Conditional("DEBUG")]
    public static void Fail(FailureType type, string message)
    {
    }

    public static void Fail(bool condition)
    {
    }

    /// <summary>
    /// This call survives compilation if the caller defines either DEBUG or TRACE.
    /// </summary>
    [Conditional("DEBUG")]
    [Conditional("TRACE")]
    public static void WriteLine(string message)
    {
      Trace.WriteLine(message);
    }
  }
}
