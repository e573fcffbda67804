using System.Collections.Generic;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core
{
	/// <summary>
	/// An attributed 3D point as the point converters read and write it: its location and its
	/// attribute values, in the order of the data's attribute descriptions.
	/// </summary>
	public class PointZAttr
	{
		public LocatorZNet Location;
		public List<object> Attributes;

		public PointZAttr(double x, double y, double z)
		{
			Location = new LocatorZNet(x, y, z);
			Attributes = new List<object>();
		}
	}
}
