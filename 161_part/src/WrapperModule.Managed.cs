using System;
using System.Windows.Interop;
using Autodesk.Private.Windows.ToolBars;
using JalbeMex.InvAIRLookContent;
using JalbeMex.InvTutorial;

// Managed classes of this mixed assembly that WrapperModule uses and no file holds.

/// <summary>
/// The C++ runtime's record of how far a stage of module start-up got.
/// </summary>
internal static class Progress
{
	internal enum State
	{
		None
	}
}

/// <summary>
/// The managed side of the host's doc tab and tutorial message handlers; the native half keeps them
/// through handles and calls into them, and it is lost.
/// </summary>
internal class WHxDocTabMessages
{
}

internal class WHxTutorialMessages
{
}

/// <summary>
/// The windows and pages the wrapper creates for the host: the ribbon, doc tab, status bar toolbar
/// and tutorial panel windows and their content.
/// </summary>
internal static class Globals
{
	internal static HwndSource MyRibbonSource;
	internal static HwndSource DocTabSource;
	internal static HwndSource ToolbarSource;
	internal static HwndSource TutorialPanelSource;
	internal static DocTabBar s_docTabPage;
	internal static ToolBarTrayControl ToolbarTray;
	internal static TutorialPanel s_TutorialPanel;

	/// <summary>
	/// A child window of the host window for WPF content, at the given place and size, with the
	/// given window style.
	/// </summary>
	internal unsafe static HwndSource CreateHwnd(HWND__* parent, string name, int x, int y, int width, int height, uint style)
	{
		HwndSourceParameters parameters = new HwndSourceParameters(name, width, height);
		parameters.ParentWindow = (IntPtr)parent;
		parameters.PositionX = x;
		parameters.PositionY = y;
		parameters.WindowStyle = (int)style;
		return new HwndSource(parameters);
	}

	/// <summary>
	/// The host's ribbon page, null until it is created.
	/// </summary>
	internal static CommonPage GetInventorRibbon()
	{
		return CommonPage.Instance;
	}
}

/// <summary>
/// The C++ runtime's error for a module that failed to load.
/// </summary>
internal class ModuleLoadException : Exception
{
	public ModuleLoadException(string message) : base(message)
	{
	}

	public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
	{
	}
}

/// <summary>
/// A second failure while the first one of a failed module load was being handled.
/// </summary>
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
	{
		NestedException = nestedException;
	}

	public Exception NestedException { get; private set; }
}

/// <summary>
/// Runs the module's registered handlers, last registered first, when the domain unloads or the
/// process exits.
/// </summary>
internal sealed class ModuleUninitializer
{
	internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

	private readonly System.Collections.Generic.List<EventHandler> mHandlers = new System.Collections.Generic.List<EventHandler>();

	private ModuleUninitializer()
	{
		AppDomain.CurrentDomain.DomainUnload += Uninitialize;
		AppDomain.CurrentDomain.ProcessExit += Uninitialize;
	}

	internal void AddHandler(EventHandler handler)
	{
		mHandlers.Add(handler);
	}

	private void Uninitialize(object sender, EventArgs e)
	{
		for (int i = mHandlers.Count - 1; i >= 0; i--)
			mHandlers[i](sender, e);
		mHandlers.Clear();
	}
}

/// <summary>
/// Names this module, for resolving its method tokens.
/// </summary>
internal static class ThisModule
{
}
