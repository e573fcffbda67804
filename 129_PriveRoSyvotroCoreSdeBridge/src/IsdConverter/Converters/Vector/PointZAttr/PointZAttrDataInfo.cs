namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr
{
	/// <summary>
	/// Attributed points: their Z range, their count and the description of each attribute, in the
	/// order of the points' attribute values.
	/// </summary>
	public class PointZAttrDataInfo : Core.DataInfo
	{
		public double ZMin;
		public double ZMax;
		public ulong CountObjects;
		public AttributeDescriptionInfoList AttributesInfo;

		public PointZAttrDataInfo()
		{
			ZMin = 0.0;
			ZMax = 0.0;
			CountObjects = 0;
			AttributesInfo = new AttributeDescriptionInfoList();
		}
	}
}
