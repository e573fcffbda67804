/*
 * Typed CollectionBase list of map objects that the document fills, walks to set styles and
 * semantic types, and scans by map id.
 */
using System.Collections.Generic;

namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	public class XmlBasedObjectCollection : System.Collections.CollectionBase
	{
		public virtual int Add(XmlBasedObject xmlBasedObject)
		{
			return List.Add(xmlBasedObject);
		}
		public XmlBasedObject this[int index]
		{
			get
			{
				return List[index] as XmlBasedObject;
			}

			set
			{
				List[index] = value;
			}
		}
	}
	
}
