/*
 * Represents one map feature: its geometry as a list of coordinate lists, its semantic entries,
 * its draw style, its geometry type, a feature id and the id of its map. Constructors that take no
 * id store -1 for it, and the one without a style uses the default style. GetObject builds an
 * object from a coordinate string, putting all parsed points in a single part with an empty
 * semantic list.
 */
using System;

namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	/// <summary>
	/// The integer values are fixed, from Unknown 0 to MultiPolygon 6. Unknown is what the
	/// document's map-type lookup returns when no object has the given map id.
	/// </summary>
	public enum ObjectType:int
	{ 
		Unknown=0,
		Point=1,
		MultiPoint=2,
		Line=3,
		PolyLine=4,
		Polygon=5,
		MultiPolygon=6,
	}
	
    public class XmlBasedObject
    {
		private XmlBasedMultiCoordinateCollection coordinates;
		private SemanticEntryCollection semanticCollection;
		private XmlBaseObjectStyle style;
		private ObjectType type;
		private int fId;
		private int mapId;
		public int MapId { 
			get { return mapId;}
			set { mapId=value;}
		}

		public int ID
		{
			get { return fId; }
			set { fId = value; }
		}

		public ObjectType Type
		{
			get { return type; }
		}

		public XmlBaseObjectStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		public SemanticEntryCollection SemanticCollection
		{
			get { return semanticCollection; }
		}

		public XmlBasedMultiCoordinateCollection CoordinatesCollection
		{
			get
			{
				return coordinates;
			}
		}

		/// <summary>
		/// Keeps references to the passed collections and style, so later changes made through them
		/// show up in this object.
		/// </summary>
		public XmlBasedObject(XmlBasedMultiCoordinateCollection coordinates, SemanticEntryCollection semanticCollection, XmlBaseObjectStyle style, ObjectType type, int fId, int mapID)
        {
			this.coordinates = coordinates;
			this.semanticCollection = semanticCollection;
			this.style = style;
			this.type = type;
			this.fId = fId;
			this.mapId = mapID;
        }
		
		// Конструктор без указания id
		public XmlBasedObject(XmlBasedMultiCoordinateCollection coordinates, SemanticEntryCollection semanticCollection, XmlBaseObjectStyle style, ObjectType type,int mapID)
		{
			this.coordinates = coordinates;
			this.semanticCollection = semanticCollection;
			this.style = style;
			this.type = type;
			this.fId = -1;
			this.mapId = mapID;
		}


		public XmlBasedObject(XmlBasedMultiCoordinateCollection coordinates, SemanticEntryCollection semanticCollection, ObjectType type,int mapID)
		{
			this.coordinates = coordinates;
			this.semanticCollection = semanticCollection;
			this.style = XmlBaseObjectStyle.GetDefaultStyle();
			this.type = type;
			this.fId = -1;
			this.mapId = mapID;
		}

		public static XmlBasedObject GetObject(string coordinate, ObjectType type, int mapId)
        {
			SemanticEntryCollection semanticItems = new SemanticEntryCollection();

			XmlBaseObjectStyle style = XmlBaseObjectStyle.GetDefaultStyle();
			// With Polygon, "0,0 10,0 10,10" gives one part of three points. Malformed text throws
			// here while it is being parsed.
			XmlBasedObject obj = new XmlBasedObject(new XmlBasedMultiCoordinateCollection(XmlBasedCoordinate.GetCoordinatesCollection(coordinate)), semanticItems, style, type, mapId);
			return obj;
        }

    }
}
