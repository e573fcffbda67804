namespace GBClassLib
{
	/// <summary>
	/// The expand state sent with IGlobalBOMMessage.SetItemState; Normal leaves the item's
	/// expansion as it is.
	/// </summary>
	internal enum item_state : uint
	{
		Normal = 0,
	}

	/// <summary>
	/// The selection state bits sent with IGlobalBOMMessage.SetItemState.
	/// </summary>
	internal enum item_state_mask : uint
	{
		isSelected     = 0x0001,
		isOldSelection = 0x0002,
	}
}
