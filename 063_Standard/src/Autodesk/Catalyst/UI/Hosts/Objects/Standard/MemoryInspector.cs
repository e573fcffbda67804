namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	/// <summary>
	/// The host's memory inspector: the native status bar's memory gauge (an HWND progress bar) and
	/// the tooltip it pops up with the process's memory information.
	/// </summary>
	public class MemoryInspector
	{
		private HwndProgressBarProxy mProgressBarProxy = new HwndProgressBarProxy();

		public HwndProgressBarProxy GetProgressBarProxy()
		{
			return mProgressBarProxy;
		}
	}
}
