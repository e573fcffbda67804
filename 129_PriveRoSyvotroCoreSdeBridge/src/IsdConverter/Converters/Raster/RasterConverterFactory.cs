namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster
{
	/// <summary>
	/// Makes the parameters and the processor of one raster data type.
	/// </summary>
	public class RasterConverterFactory : Core.ConverterFactory
	{
		private SystemNet.ObjectsNetEnum dataType;

		public RasterConverterFactory(SystemNet.ObjectsNetEnum dataType)
		{
			this.dataType = dataType;
		}

		public override Core.ImportParameters CreateImportParameters()
		{
			return new RasterImportParameters();
		}

		public override Core.ExportParameters CreateExportParameters()
		{
			return new RasterExportParameters();
		}

		public override Core.ConvertProcessor CreateConvertProcessor()
		{
			return new RasterConvertProcessor(dataType);
		}
	}

	/// <summary>
	/// Adds nothing to ImportParameters.
	/// </summary>
	public class RasterImportParameters : Core.ImportParameters
	{
	}

	/// <summary>
	/// Adds nothing to ExportParameters.
	/// </summary>
	public class RasterExportParameters : Core.ExportParameters
	{
	}
}
