/*
 * List of coordinate lists, so one geometry can hold several separate sequences of points.
 */
using System.Collections.Generic;

namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	public class XmlBasedMultiCoordinateCollection : System.Collections.CollectionBase
	{
		
		public XmlBasedMultiCoordinateCollection()
		{
			
		}

		/// <summary>
		/// Both single-item constructors add exactly one part, so Count starts at 1.
		/// </summary>
		public XmlBasedMultiCoordinateCollection(XmlBasedCoordinate xmlBasedCoordinate)
		{
			XmlBasedCoordinateCollection coors = new XmlBasedCoordinateCollection();
			coors.Add(xmlBasedCoordinate);
			this.Add(coors);
		}

		public XmlBasedMultiCoordinateCollection(XmlBasedCoordinateCollection xmlBasedCoordinateCollection)
        {
			this.Add(xmlBasedCoordinateCollection);
        }
		/// <summary>
		/// A single point is wrapped in its own one-element list, so every item stays a coordinate
		/// list and the indexer's cast never meets a bare point.
		/// </summary>
		public virtual int Add(XmlBasedCoordinate xmlBasedCoordinate)
		{
			XmlBasedCoordinateCollection coors = new XmlBasedCoordinateCollection();
			coors.Add(xmlBasedCoordinate);
			return List.Add(coors);
		}
		public virtual int Add(XmlBasedCoordinateCollection xmlBasedCoordinateCollection)
		{
			return List.Add(xmlBasedCoordinateCollection);
		}
		public XmlBasedCoordinateCollection this[int index]
		{
			get
			{
				return List[index] as XmlBasedCoordinateCollection;
			}

			set
			{
				List[index] = value;
			}
		}
	}
	
}
