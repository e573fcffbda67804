using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core
{
	/// <summary>
	/// Makes the parameters and the convert processor of one kind of data.
	/// </summary>
	public abstract class ConverterFactory
	{
		/// <summary>
		/// The factory of the data type: attributed points, or a float attribute, gray-scale or RGBA
		/// raster; null for a type no converter handles.
		/// </summary>
		public static ConverterFactory CreateConverterFactory(SystemNet.ObjectsNetEnum dataType)
		{
			switch (dataType)
			{
				case SystemNet.ObjectsNetEnum.PointZAttr:
					return new PointZAttrConverterFactory();

				case SystemNet.ObjectsNetEnum.AttributeFloat:
				case SystemNet.ObjectsNetEnum.ImageGrayScale:
				case SystemNet.ObjectsNetEnum.ImageRGBA:
					return new RasterConverterFactory(dataType);
			}
			return null;
		}

		public abstract ImportParameters CreateImportParameters();
		public abstract ExportParameters CreateExportParameters();
		public abstract ConvertProcessor CreateConvertProcessor();
	}
}
