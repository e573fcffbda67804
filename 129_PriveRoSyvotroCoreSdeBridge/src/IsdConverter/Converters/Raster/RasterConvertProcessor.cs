using System;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster
{
	/// <summary>
	/// Converts one raster data type between a grid layer and a raster importer or exporter. Values
	/// travel to and from the native layer as doubles, a line (a row or a column, as the data is
	/// organized) at a time; the exporter gets them boxed as the data type's values: float for a
	/// float attribute, byte for gray scale, int for RGBA.
	/// </summary>
	public class RasterConvertProcessor : ConvertProcessor
	{
		private SystemNet.ObjectsNetEnum dataType;

		public RasterConvertProcessor(SystemNet.ObjectsNetEnum dataType)
		{
			this.dataType = dataType;
		}

		protected override bool CheckDadaType(SystemNet.ObjectsNetEnum dataType)
		{
			return dataType == this.dataType;
		}

		protected override void CheckImporter(IImporter importer)
		{
			if (!(importer is IRasterImporter))
				throw new ConvertProcessorException("The importer does not read raster data");
		}

		protected override void CheckExporter(IExporter exporter)
		{
			if (!(exporter is IRasterExporter))
				throw new ConvertProcessorException("The exporter does not write raster data");
		}

		protected override Core.DataInfo CreateDataInfo()
		{
			RasterDataInfo dataInfo = new RasterDataInfo();
			dataInfo.DataType = dataType;
			return dataInfo;
		}

		protected override unsafe bool GetRequiredDiskSpace(Core.DataInfo dataInfo, ImportParameters parameters, Reprojector* reprojector, ulong* space)
		{
			RasterDataInfo info = (RasterDataInfo)dataInfo;
			*space = SystemNet.ForecastSize(dataType, info.Width, info.Height);
			return true;
		}

		/// <summary>
		/// Sizes the layer and places it by the data's extent, then adds the blocks the importer reads,
		/// in the data's organization, until it has no more.
		/// </summary>
		protected override unsafe void DoImportData(ACLayer* layer, IImporter importer, Core.DataInfo dataInfo, ImportParameters parameters, Reprojector* reprojector)
		{
			RasterDataInfo info = (RasterDataInfo)dataInfo;
			RasterDataOrganization organization = info.DataOrganization ?? new RasterDataOrganization();
			double* box = stackalloc double[4];
			if (info.Extent != null)
			{
				box[0] = info.Extent.left; box[1] = info.Extent.bottom; box[2] = info.Extent.right; box[3] = info.Extent.top;
			}
			Module1.IsdConverter_SetRasterSize(layer, info.Width, info.Height, info.NoValue == null ? 0.0 : Convert.ToDouble(info.NoValue), info.Extent != null ? box : null);

			IRasterImporter rasterImporter = (IRasterImporter)importer;
			ulong total = (ulong)info.Width * info.Height;
			ulong count = 0;
			for (object[] data = rasterImporter.GetFirstData(); data != null && !Terminated; data = rasterImporter.GetNextData())
			{
				double[] values = Array.ConvertAll(data, value => Convert.ToDouble(value));
				fixed (double* p = values)
				{
					if (!Module1.IsdConverter_AddRasterData(layer, reprojector, p, (uint)values.Length, (int)organization.DataStorage,
						(int)organization.RowOrientation, (int)organization.ColumnOrientation))
					{
						throw new ConvertProcessorException("Unable to add raster data");
					}
				}
				count += (ulong)values.Length;
				if (total > 0)
				{
					SetProgress(100.0 * count / total);
				}
			}
		}

		/// <summary>
		/// Describes the layer to the exporter and hands it the lines in the organization the
		/// exporter asks for.
		/// </summary>
		protected override unsafe void DoExportData(ACLayer* layer, IExporter exporter, ExportParameters parameters, Reprojector* reprojector)
		{
			IRasterExporter rasterExporter = (IRasterExporter)exporter;
			RasterDataInfo info = (RasterDataInfo)CreateDataInfo();
			bool layerSystems = parameters.CoorSys == null && parameters.Projection == null;
			info.CoorSys = layerSystems ? ReprojectionNet.CoorSysToManaged(layer->GetCoordinateDescriptor()) : parameters.CoorSys;
			info.Projection = layerSystems ? ReprojectionNet.ProjectionToManaged(layer->GetProjectionDescriptor()) : parameters.Projection;
			double* box = stackalloc double[6];
			Module1.IsdConverter_GetLayerExtent(layer, reprojector, box);
			info.Extent = new Box2DNet(box[0], box[1], box[2], box[3]);
			uint width;
			uint height;
			double noValue;
			Module1.IsdConverter_GetRasterSize(layer, &width, &height, &noValue);
			info.Width = width;
			info.Height = height;
			info.NoValue = ToValue(noValue);
			info.DataOrganization = rasterExporter.GetDataOrganization() ?? new RasterDataOrganization();
			if (!rasterExporter.SetDataInfo(info))
			{
				throw new ConvertProcessorException("The exporter refused the data");
			}

			RasterDataOrganization organization = info.DataOrganization;
			bool byRow = organization.DataStorage == PriveRo.IsdCodecAPI.Common.RasterDataStorage.Row;
			uint lines = byRow ? height : width;
			double[] values = new double[byRow ? width : height];
			for (uint line = 0; line < lines && !Terminated; line++)
			{
				fixed (double* p = values)
				{
					if (!Module1.IsdConverter_GetRasterData(layer, reprojector, line, p, (uint)values.Length, (int)organization.DataStorage,
						(int)organization.RowOrientation, (int)organization.ColumnOrientation))
					{
						throw new ConvertProcessorException("Unable to read raster line " + line);
					}
				}
				if (!rasterExporter.AddData(Array.ConvertAll(values, ToValue)))
				{
					throw new ConvertProcessorException("The exporter refused raster line " + line);
				}
				SetProgress(100.0 * (line + 1) / lines);
			}
		}

		private object ToValue(double value)
		{
			switch (dataType)
			{
				case SystemNet.ObjectsNetEnum.ImageGrayScale:
					return (byte)value;
				case SystemNet.ObjectsNetEnum.ImageRGBA:
					return (int)value;
				default:
					return (float)value;
			}
		}
	}
}
