namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Статус слоя.
	/// </summary>
	public enum LayerStatus
	{
		/// <summary>
		/// Invalid goes with IInvalidLayer placeholders.
		/// </summary>
		Unknown,
		Busy,
		Ready,
		Invalid
	}
}
