/*
 * Presents an IsdCodecAPI vector exporter as a Syvotro vector exporter for PointZAttr data.
 * SetDataInfo maps the Syvotro point description to VectorDataInfo. AddObject converts each
 * Syvotro point into an API Point before handing it to the exporter.
 */
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector;
using PriveRo.IsdCodecAPI.Common;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;

namespace PriveRo.IsdCodecAPI.Core
{
    sealed class VectorExporterAdapter : ConverterAdapter, PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.IVectorExporter
    {
        public VectorExporterAdapter(PriveRo.IsdCodecAPI.Common.IVectorExporter exporter, SystemNet.ObjectsNetEnum type)
            : base(exporter, type)
        {
        }

        private PriveRo.IsdCodecAPI.Common.IVectorExporter Exporter
        {
            get { return  converter as PriveRo.IsdCodecAPI.Common.IVectorExporter; }
        }

        public bool AddObject(object obj)
        {
             // An object that is not a PointZAttr becomes null here, and ToPoint passes null
             // through, so the exporter's AddPoint receives null.
             var syvotroPoint = obj as PointZAttr;
             Point IsdCodecApiPoint = syvotroPoint.ToPoint();
             return Exporter.AddPoint(IsdCodecApiPoint);
        }

        public bool SetDataInfo(PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.DataInfo dataInfo)
        {
            PriveRo.IsdCodecAPI.Common.VectorDataInfo apiInfo = null; 
            PointZAttrDataInfo info = dataInfo as PointZAttrDataInfo;
            if (info != null)
            {
                // A description whose DataType is not this adapter's type is rejected with an
                // exception, whereas a dataInfo that is not a PointZAttrDataInfo is passed on as
                // null.
                if (info.DataType != type)
                {
                    throw new IsdCodecApiException("Wrong data type");
                }
                apiInfo = new PriveRo.IsdCodecAPI.Common.VectorDataInfo();
                
                int epsg = -1;
                // A coordinate system that cannot be mapped leaves EPSGCode at -1 instead of
                // failing.
                try
                {
                    IsdCodecApiHelper.GetEPSGCode(info.CoorSys, info.Projection, out epsg);
                }
                catch (IsdCodecApiException)
                {
                }

                apiInfo.EPSGCode = epsg;

                if (info.Extent != null)
                {
                    apiInfo.Extent = new Common.Extent(info.Extent.left, info.Extent.bottom, info.Extent.right, info.Extent.top);
                }

                apiInfo.ZMin = info.ZMin;
                apiInfo.ZMax = info.ZMax;
                // The Syvotro CountObjects value becomes the API's CountPoints.
                apiInfo.CountPoints = info.CountObjects;
            }
            return Exporter.SetDataInfo(apiInfo);
        }
    }
}
