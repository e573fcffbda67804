namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr
{
	public class PointZAttrConverterFactory : Core.ConverterFactory
	{
		public override Core.ImportParameters CreateImportParameters()
		{
			return new PointZAttrImportParameters();
		}

		public override Core.ExportParameters CreateExportParameters()
		{
			return new PointZAttrExportParameters();
		}

		public override Core.ConvertProcessor CreateConvertProcessor()
		{
			return new PointZAttrConvertProcessor();
		}
	}
}
