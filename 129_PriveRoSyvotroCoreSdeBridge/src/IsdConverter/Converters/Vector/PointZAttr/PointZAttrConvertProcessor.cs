using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.Syvotro.Core.SdeBridge.StorageParameters;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr
{
	/// <summary>
	/// Converts attributed points between a point layer and a vector importer or exporter. A
	/// point's attribute values travel to and from the native layer in 8-byte slots, each value at
	/// the size of its type; strings have no fixed size and are not carried.
	/// </summary>
	public class PointZAttrConvertProcessor : ConvertProcessor
	{
		private const int ValueSlot = 8;

		protected override bool CheckDadaType(SystemNet.ObjectsNetEnum dataType)
		{
			return dataType == SystemNet.ObjectsNetEnum.PointZAttr;
		}

		protected override void CheckImporter(IImporter importer)
		{
			if (!(importer is IVectorImporter))
				throw new ConvertProcessorException("The importer does not read vector data");
		}

		protected override void CheckExporter(IExporter exporter)
		{
			if (!(exporter is IVectorExporter))
				throw new ConvertProcessorException("The exporter does not write vector data");
		}

		protected override DataInfo CreateDataInfo()
		{
			PointZAttrDataInfo dataInfo = new PointZAttrDataInfo();
			dataInfo.DataType = SystemNet.ObjectsNetEnum.PointZAttr;
			return dataInfo;
		}

		/// <summary>
		/// The points unpacked: three coordinates and each attribute value at its type's size.
		/// </summary>
		protected override unsafe bool GetRequiredDiskSpace(DataInfo dataInfo, ImportParameters parameters, Reprojector* reprojector, ulong* space)
		{
			PointZAttrDataInfo info = (PointZAttrDataInfo)dataInfo;
			ulong pointSize = 3 * sizeof(double);
			foreach (AttributeDescriptionInfo attribute in info.AttributesInfo)
			{
				pointSize += UtilityNet.SizeOfType(attribute.Type);
			}
			*space = info.CountObjects * pointSize;
			return true;
		}

		/// <summary>
		/// Sets the layer's storage and indexing from the parameters and its fields from the
		/// attribute descriptions, then adds the points as the importer reads them.
		/// </summary>
		protected override unsafe void DoImportData(ACLayer* layer, IImporter importer, DataInfo dataInfo, ImportParameters parameters, Reprojector* reprojector)
		{
			PointZAttrDataInfo info = (PointZAttrDataInfo)dataInfo;
			PointZAttrImportParameters pointParameters = (PointZAttrImportParameters)parameters;
			int countFields = info.AttributesInfo.Count;

			Module1.IsdConverter_SetPointZAttrStorage(layer, pointParameters.XYStorageParameters.ToUnmanaged(),
				pointParameters.ZStorageParameters.ToUnmanaged(), (int)pointParameters.PackerType,
				pointParameters.Indexing, pointParameters.IndexingByZ);
			for (int i = 0; i < countFields; i++)
			{
				AttributeStorageParameters storage = i < pointParameters.AttributesStorageParameters.Count ?
					pointParameters.AttributesStorageParameters[i] : new AttributeOriginalStorageParameters();
				bool indexing = i < pointParameters.IndexingByAttributes.Count && pointParameters.IndexingByAttributes[i];
				fixed (char* name = info.AttributesInfo[i].Name)
				{
					Module1.IsdConverter_AddPointZAttrField(layer, name, (int)info.AttributesInfo[i].Type, storage.ToUnmanaged(), indexing);
				}
			}

			IVectorImporter vectorImporter = (IVectorImporter)importer;
			byte* values = stackalloc byte[countFields * ValueSlot];
			ulong count = 0;
			for (object obj = vectorImporter.GetFirstObject(); obj != null && !Terminated; obj = vectorImporter.GetNextObject())
			{
				Core.PointZAttr point = (Core.PointZAttr)obj;
				for (int i = 0; i < countFields; i++)
				{
					*(long*)(values + i * ValueSlot) = 0;
					if (i < point.Attributes.Count)
					{
						SystemNet.SetValue(info.AttributesInfo[i].Type, point.Attributes[i], values, i * ValueSlot);
					}
				}
				if (!Module1.IsdConverter_AddPointZAttr(layer, reprojector, point.Location.x, point.Location.y, point.Location.z, values))
				{
					throw new ConvertProcessorException("Unable to add point " + count);
				}
				count++;
				if (info.CountObjects > 0)
				{
					SetProgress(100.0 * count / info.CountObjects);
				}
			}
		}

		/// <summary>
		/// Describes the layer to the exporter, in the target's coordinate system or, without one,
		/// the layer's, then hands it the points one by one.
		/// </summary>
		protected override unsafe void DoExportData(ACLayer* layer, IExporter exporter, ExportParameters parameters, Reprojector* reprojector)
		{
			PointZAttrDataInfo info = (PointZAttrDataInfo)CreateDataInfo();
			bool layerSystems = parameters.CoorSys == null && parameters.Projection == null;
			info.CoorSys = layerSystems ? ReprojectionNet.CoorSysToManaged(layer->GetCoordinateDescriptor()) : parameters.CoorSys;
			info.Projection = layerSystems ? ReprojectionNet.ProjectionToManaged(layer->GetProjectionDescriptor()) : parameters.Projection;
			double* box = stackalloc double[6];
			Module1.IsdConverter_GetLayerExtent(layer, reprojector, box);
			info.Extent = new Box2DNet(box[0], box[1], box[2], box[3]);
			info.ZMin = box[4];
			info.ZMax = box[5];
			info.CountObjects = layer->CountObjects();
			int countFields = Module1.IsdConverter_CountFields(layer);
			for (int i = 0; i < countFields; i++)
			{
				info.AttributesInfo.Add(new AttributeDescriptionInfo(new string(Module1.IsdConverter_GetFieldName(layer, i)),
					(SystemNet.TypesEnum)Module1.IsdConverter_GetFieldType(layer, i)));
			}

			IVectorExporter vectorExporter = (IVectorExporter)exporter;
			if (!vectorExporter.SetDataInfo(info))
			{
				throw new ConvertProcessorException("The exporter refused the data");
			}
			double* location = stackalloc double[3];
			byte* values = stackalloc byte[countFields * ValueSlot];
			for (ulong index = 0; index < info.CountObjects && !Terminated; index++)
			{
				if (!Module1.IsdConverter_GetPointZAttr(layer, reprojector, index, location, values))
				{
					throw new ConvertProcessorException("Unable to read point " + index);
				}
				Core.PointZAttr point = new Core.PointZAttr(location[0], location[1], location[2]);
				for (int i = 0; i < countFields; i++)
				{
					point.Attributes.Add(SystemNet.GetValue(info.AttributesInfo[i].Type, values, i * ValueSlot));
				}
				if (!vectorExporter.AddObject(point))
				{
					throw new ConvertProcessorException("The exporter refused point " + index);
				}
				SetProgress(100.0 * (index + 1) / info.CountObjects);
			}
		}
	}
}
