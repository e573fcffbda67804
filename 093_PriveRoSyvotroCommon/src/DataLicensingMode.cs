namespace PriveRo.Syvotro.Common{

	///<summary>
	/// How liceise will be checked for reading/writing data.
	///</summary>
	public enum DataLicensingMode
	{
		///<summary>
		/// Check that license allows to read/write (according to rights options).
		///</summary>
		CheckDataLicense,
		///<summary>
		/// Allows to read/write, but does not check rights.
		///</summary>
		AllowDataWithoutCheck,
		///<summary>
		/// Forbid read/write.
		///</summary>
		ForbidDataWithoutCheck
	}
}
