namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters
{
	/// <summary>
	/// Where the imported data is packed before it is written to the layer.
	/// </summary>
	public enum DataPackerType
	{
		Memory
	}
}
