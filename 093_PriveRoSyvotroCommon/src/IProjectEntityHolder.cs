namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Объект, имеющий в качестве поля объект навигации.
	/// </summary>
	public interface IProjectEntityHolder
	{
		/// <summary>
		/// Объект навигации.
		/// </summary>
		IProjectEntity ProjectEntity { get; }
	}
}
