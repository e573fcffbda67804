using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster
{
	/// <summary>
	/// Reads raster values a block at a time, in the data's organization: GetFirstData starts over,
	/// GetNextData goes on; null ends the data.
	/// </summary>
	public interface IRasterImporter : IImporter
	{
		object[] GetFirstData();
		object[] GetNextData();
	}

	/// <summary>
	/// Takes raster values a block at a time, in the organization it asks for.
	/// </summary>
	public interface IRasterExporter : IExporter
	{
		RasterDataOrganization GetDataOrganization();
		bool AddData(object[] values);
	}
}
