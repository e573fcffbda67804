namespace Drawing_Resource_Transfer_Wizard.My
{
	/// <summary>
	/// The VB "My" project object as the program calls it: one default instance per form, made on
	/// first use and made again once closed.
	/// </summary>
	internal static class MyProject
	{
		internal static class Forms
		{
			private static global::Drawing_Resource_Transfer_Wizard.DRTransferWizard _DRTransferWizard;

			public static global::Drawing_Resource_Transfer_Wizard.DRTransferWizard DRTransferWizard
			{
				get
				{
					if (_DRTransferWizard == null || _DRTransferWizard.IsDisposed)
					{
						_DRTransferWizard = new global::Drawing_Resource_Transfer_Wizard.DRTransferWizard();
					}
					return _DRTransferWizard;
				}
			}
		}
	}
}
