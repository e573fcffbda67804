/*
 * Describes the data an importer reports: object type, coordinate system, projection and extent,
 * defaulting to NullObject and nulls.
 */
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core
{
	public abstract class DataInfo
	{
		public SystemNet.ObjectsNetEnum DataType;
		public CoorSys CoorSys;
		public Projection Projection;

		public Box2DNet Extent;

		public DataInfo()
		{
			DataType = SystemNet.ObjectsNetEnum.NullObject;
			this.CoorSys = null;
			this.Projection = null;
			Extent = null;
		}
	}
}
