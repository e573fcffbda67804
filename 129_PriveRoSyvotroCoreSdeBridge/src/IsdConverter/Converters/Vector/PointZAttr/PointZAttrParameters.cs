using System.Collections.Generic;
using PriveRo.Syvotro.Core.SdeBridge.StorageParameters;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr
{
	/// <summary>
	/// How imported points are stored and indexed: the storage of X and Y, of Z and of each
	/// attribute (in the order of the attribute descriptions), the packer, and which values are
	/// indexed. Coordinates and values are kept as they come unless the caller chooses otherwise.
	/// </summary>
	public class PointZAttrImportParameters : Core.ImportParameters
	{
		public CoordinatesStorageParameters XYStorageParameters;
		public AttributeStorageParameters ZStorageParameters;
		public List<AttributeStorageParameters> AttributesStorageParameters;
		public DataPackerType PackerType;
		public bool Indexing;
		public bool IndexingByZ;
		public List<bool> IndexingByAttributes;

		public PointZAttrImportParameters()
		{
			XYStorageParameters = new XYDoubleStorageParameters();
			ZStorageParameters = new AttributeOriginalStorageParameters();
			AttributesStorageParameters = new List<AttributeStorageParameters>();
			PackerType = DataPackerType.Memory;
			Indexing = false;
			IndexingByZ = false;
			IndexingByAttributes = new List<bool>();
		}
	}

	/// <summary>
	/// Adds nothing to ExportParameters.
	/// </summary>
	public class PointZAttrExportParameters : Core.ExportParameters
	{
	}
}
