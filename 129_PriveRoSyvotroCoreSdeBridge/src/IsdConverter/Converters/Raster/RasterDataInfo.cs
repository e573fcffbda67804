using PriveRo.IsdCodecAPI.Common;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster
{
	/// <summary>
	/// A raster's size in cells, the value that marks a missing cell, and the order of its cells.
	/// </summary>
	public class RasterDataInfo : Core.DataInfo
	{
		public uint Width;
		public uint Height;
		public object NoValue;
		public RasterDataOrganization DataOrganization;

		public RasterDataInfo()
		{
			Width = 0;
			Height = 0;
			NoValue = null;
			DataOrganization = null;
		}
	}

	/// <summary>
	/// Whether cells run by row or by column, and in which direction each axis runs; the kinds are
	/// the codec API's.
	/// </summary>
	public class RasterDataOrganization
	{
		public RasterDataStorage DataStorage { get; set; }
		public RasterDataOrientation RowOrientation { get; set; }
		public RasterDataOrientation ColumnOrientation { get; set; }
	}
}
