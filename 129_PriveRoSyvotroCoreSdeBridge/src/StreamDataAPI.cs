/*
 * Abstract base for spatial data streams that read maps through an XML-based parser and report
 * them with SystemNet object kinds. xmlParser must be assigned before the parser-backed methods
 * run, since each of them dereferences it. These methods forward map count, map type, object
 * count, styles and semantic types to the parser. The two TypeConverter overloads translate
 * between the parser's ObjectType and SystemNet.ObjectsNetEnum, and GetObjectsCount relies on
 * converting a kind back. GetSymbolB builds a native symbol from a style through Module1 calls.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using PriveRo.Syvotro.Common.XmlBasedParser;
using PriveRo.Syvotro.Core.GISCore;
using Microsoft.VisualC;
namespace PriveRo.Syvotro.Core.SdeBridge
{
    public abstract partial class StreamDataAPI
    {
        protected long typeConnect;
        /// <summary>
        /// Null until SetQuery is called; GetQuery returns it as stored.
        /// </summary>
        protected string streamQuery;
        /// <summary>
        /// Not assigned in this class; SetStyles, DefineSemanticTypes, GetMapCount, GetMapType and
        /// GetObjectsCount all dereference it.
        /// </summary>
        protected XmlBasedDocument xmlParser;

        // Testing user's rights to access database
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetFeature(string tempFeatureName)
        {
            // This version reports false for any feature name; only an override can report access.
            bool result = false;
            return result;
        }

        public virtual IntPtr GetAssociatedFeature()
        {
            // This version returns IntPtr.Zero.
            IntPtr result = IntPtr.Zero;
            return result;
        }

        public virtual string GetQuery()
        {
            string result = streamQuery;
            return result;
        }

        //
        //===========Functions that might be implemented in subclass==============
        //
        public virtual void ReadBasicInformation()
        {
        }

        // Reading base information
        public virtual unsafe void ReadAdditionalInfo(int* mapCount, int* mapType, ATBox* mapExtent, int* objectsCount, ACFieldDescriptionList* fdl)
        {
        }

        public void SetQuery(string query)
        {
            // Stored without validation; null or empty strings are kept as given.
            streamQuery = query;
        }

        public void SetStyles(XmlBaseObjectStyle style)
        {
            // A null style is replaced by XmlBaseObjectStyle.GetDefaultStyle, so the parser always
            // receives a style object.
            if (style == null)
            {
                xmlParser.SetStyles(XmlBaseObjectStyle.GetDefaultStyle());
            }
            else
            {
                xmlParser.SetStyles(style);
            }
        }

        public void DefineSemanticTypes(string entryName, Type type)
        {
            xmlParser.DefineSemanticTypes(entryName, type);
        }

        public virtual SystemNet.SpatialDataEnum GetAPIType()
        {
            // Reports SDFeature unless a subclass overrides it.
            SystemNet.SpatialDataEnum spatialDataType = SystemNet.SpatialDataEnum.SDFeature;
            return spatialDataType;
        }


        public virtual int GetMapCount()
        {
            int mapCount = xmlParser.MapCount;
            return mapCount;
        }

        public SystemNet.ObjectsNetEnum GetMapType(int mapID)
        {
            // Polygon and MultiPolygon both come back as Region, so this result cannot tell the
            // two parser kinds apart.
            SystemNet.ObjectsNetEnum mapType = this.TypeConverter(xmlParser.GetMapType(mapID)); 
            return mapType;
        }

        public int GetObjectsCount(SystemNet.ObjectsNetEnum mapType)
        {
            // The kind is converted back before counting; for Region the parser is asked about
            // Polygon, never MultiPolygon, and kinds outside the five mapped ones become Unknown.
            int objectsCount = xmlParser.CountObjects(TypeConverter(mapType));
            return objectsCount;
        }

        /// <summary>
        /// The parser's kinds are feature kinds: points, lines and polygons of a feature layer. A
        /// multipolygon becomes a region, which holds several rings.
        /// </summary>
        protected SystemNet.ObjectsNetEnum TypeConverter(ObjectType type)
        {
            switch (type)
            {
                case ObjectType.Point:
                    return SystemNet.ObjectsNetEnum.Point;
                case ObjectType.MultiPoint:
                    return SystemNet.ObjectsNetEnum.MultiPoint;
                case ObjectType.Line:
                    return SystemNet.ObjectsNetEnum.Line;
                case ObjectType.PolyLine:
                    return SystemNet.ObjectsNetEnum.PolyLine;
                case ObjectType.Polygon:
                // Two parser kinds share one result here, which is why the inverse overload cannot
                // restore MultiPolygon.
                case ObjectType.MultiPolygon:
                    return SystemNet.ObjectsNetEnum.Region;
                default:
                    return SystemNet.ObjectsNetEnum.NullObject;
            }
        }

        /// <summary>
        /// The inverse of the overload above; a region goes back as a polygon, and any other kind
        /// as Unknown.
        /// </summary>
        protected ObjectType TypeConverter(SystemNet.ObjectsNetEnum type)
        {
            switch (type)
            {
                case SystemNet.ObjectsNetEnum.Point:
                    return ObjectType.Point;
                case SystemNet.ObjectsNetEnum.MultiPoint:
                    return ObjectType.MultiPoint;
                case SystemNet.ObjectsNetEnum.Line:
                    return ObjectType.Line;
                case SystemNet.ObjectsNetEnum.PolyLine:
                    return ObjectType.PolyLine;
                case SystemNet.ObjectsNetEnum.Region:
                    return ObjectType.Polygon;
                default:
                    return ObjectType.Unknown;
            }
        }

        protected unsafe ACSymbolB* GetSymbolB(XmlBaseObjectStyle style)
        {
            ACSymbolB* unmanagedS_propPtr = null;

            // The symbol pointer comes from Module1.luv; luu is then called with 6 and lut with 0
            // on the Contour member, and those values remain when style is null.
            unmanagedS_propPtr = Module1.luv();
            Module1.luu(unmanagedS_propPtr, 6);
            Module1.lut(&((*unmanagedS_propPtr).Contour), 0);
            if (style != null)
            {
                // The style's Size is cast to UInt16 before it is passed, so a value above 65535
                // wraps.
                Module1.luu(unmanagedS_propPtr, ((UInt16)(style.Size)));
                // The contour colour is packed as R in the low byte, G in the next and B in the
                // third; R=0, G=128, B=255 gives 32768 + 16711680 = 16744448.
                Module1.lut(&((*unmanagedS_propPtr).Contour), style.ContourColor.R | style.ContourColor.G << 8 | style.ContourColor.B << 16);
                // The fill colour is packed the same way and passed through lus on the same
                // Contour member.
                Module1.lus(&((*unmanagedS_propPtr).Contour), style.FillColor.R | style.FillColor.G << 8 | style.FillColor.B << 16);
            }
            return unmanagedS_propPtr;
        }
    }
}
