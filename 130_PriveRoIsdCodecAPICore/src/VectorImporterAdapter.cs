/*
 * Wraps a codec API vector importer so that the Syvotro bridge can use it as its own vector
 * importer. Points are read one at a time from the wrapped importer and turned into Syvotro points
 * by the helper. GetDataInfo turns the codec's vector metadata into a point-with-Z-and-attributes
 * data info. The wrapped importer sits in the base class's converter field and is cast back each
 * time it is used.
 */
using PriveRo.IsdCodecAPI.Common;
using PriveRo.Syvotro.Core.SdeBridge;
using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;

namespace PriveRo.IsdCodecAPI.Core
{
    internal sealed class VectorImporterAdapter : ConverterAdapter, PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.IVectorImporter
    {
        /// <summary>
        /// The type passed here is copied into the DataType of each data info this adapter builds.
        /// </summary>
        public VectorImporterAdapter(IVectorImporter importer, ObjectsNetEnum type) : base(importer, type) { }

        private IVectorImporter Importer
        {
            get { return (IVectorImporter)converter; }
        }

        #region IVectorImporter Members

        /// <summary>
        /// Each returned object comes from the wrapped importer's point sequence, converted by the
        /// helper.
        /// </summary>
        public object GetFirstObject()
        {
            Point point = Importer.GetFirstPoint();
            return IsdCodecApiHelper.ToSyvotroPoint(point);
        }

        public object GetNextObject()
        {
            Point point = Importer.GetNextPoint();
            return IsdCodecApiHelper.ToSyvotroPoint(point);
        }

        public PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.DataInfo GetDataInfo()
        {
            // The 'as' cast gives null for any other data info class, so the caller gets null
            // instead of an exception.
            PriveRo.IsdCodecAPI.Common.VectorDataInfo inDataInfo = Importer.GetDataInfo() as PriveRo.IsdCodecAPI.Common.VectorDataInfo;
            if (inDataInfo == null) return null;
            PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr.PointZAttrDataInfo outDataInfo = new PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr.PointZAttrDataInfo();
            outDataInfo.DataType = type;
            // set CoorSys and Projection
            CoorSys coorSys = null; 
            Projection projection = null;
            // The coordinate system and projection both come from the EPSG code alone.
            IsdCodecApiHelper.GetSyvotroCoorSysProjection(inDataInfo.EPSGCode, out coorSys, out projection);
            outDataInfo.CoorSys = coorSys;
            outDataInfo.Projection = projection;
            // set extent
            if (inDataInfo.Extent != null)
                outDataInfo.Extent = new Box2DNet(inDataInfo.Extent.Left, inDataInfo.Extent.Bottom, inDataInfo.Extent.Right, inDataInfo.Extent.Top);
            // set Z values and CountObjects
            outDataInfo.ZMin = inDataInfo.ZMin;
            outDataInfo.ZMax = inDataInfo.ZMax;
            // Each point counts as one object, so the point count becomes the object count.
            outDataInfo.CountObjects = inDataInfo.CountPoints;
            // set attributes description
            IsdCodecApiHelper.AddAttributesDescription(outDataInfo);
            // The helper has already filled in the attribute description on outDataInfo.
            return outDataInfo;
        }
        #endregion
    }
}
