namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	/// <summary>
	/// The managed side of the native memory gauge (HwndProgressBarInterop): whether it is shown, and
	/// the memory information of the tooltip it has open (native, read by the native tooltip).
	/// </summary>
	public unsafe class HwndProgressBarProxy
	{
		private MemoryInformation* mpTooltipInfo;

		public bool IsVisible { get; set; }

		public bool IsTooltipOpen
		{
			get { return mpTooltipInfo != null; }
		}

		public void PopTooltip(MemoryInformation* pMemInfo)
		{
			mpTooltipInfo = pMemInfo;
		}

		public void CloseTooltip()
		{
			mpTooltipInfo = null;
		}
	}
}
