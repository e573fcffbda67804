/*
 * Typed CollectionBase list of points, which DocumentExtent reads as a pair of corners.
 */
using System.Collections.Generic;

namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	public class XmlBasedCoordinateCollection : System.Collections.CollectionBase
	{
			public virtual int Add(XmlBasedCoordinate xmlBasedCoordinate)
			{
				return List.Add(xmlBasedCoordinate);
			}
			public XmlBasedCoordinate this[int index]
			{
				get
				{
					return List[index] as XmlBasedCoordinate;
				}

				set
				{
					List[index] = value;
				}
			}
	}
	
}
