/*
 * Exposes an underlying layer as raster data. It reports which of three raster kinds the layer
 * holds and reads one cell value at a map coordinate. Each reader asks the layer for a value at a
 * LocatorNet built from x and y. If no value comes back, the reader returns false. Otherwise it
 * converts the value to the caller's type, writes it through the ref parameter and returns true.
 * Any exception from the lookup or the conversion is rethrown as LidarAccessException, with the
 * original kept as the inner exception.
 */
using System;
using PriveRo.Syvotro.Core.SdeBridge;
using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;

namespace PriveRo.LidarAccessAPI.Core
{
    /// <summary>
    /// Lidar LAS 1.0 raster layer
    /// </summary>
    public class RasterLayer : LidarLayer
    {
        public RasterLayer()
        {
        }

        /// <summary>
        /// Get type of layer
        /// </summary>
        public override LayerType Type
        {
            get { return LayerType.Raster; }
        }

        /// <summary>
        /// Get raster type
        /// </summary>
        public RasterType RasterType
        {
            get
            {
                // Any objects type other than the three matched below leaves the result as Unknown
                // rather than throwing.
                RasterType rasterType = RasterType.Unknown;
                switch (layer.ObjectsType)
                {
                    case ObjectsNetEnum.AttributeFloat:
                        rasterType = RasterType.AttributeFloat;
                        break;
                    case ObjectsNetEnum.ImageRGBA:
                        rasterType = RasterType.ImageRGBA;
                        break;
                    case ObjectsNetEnum.ImageGrayScale:
                        rasterType = RasterType.ImageGrayScale;
                        break;
                }
                return rasterType;
            }
        }

        /// <summary>
        /// Only this reader passes the interpolate flag through. The RGBA and grey-scale readers
        /// pass false, so image values are never interpolated.
        /// </summary>
        public bool GetRasterFloatAttributeValue(double x, double y, bool interpolate, ref float value)
        {
            try
            {
                object resultValue = layer.GetRasterAttributeValue(new LocatorNet(x, y), interpolate);
                // A null result means no value was found at the point. In that case value keeps
                // whatever the caller passed in.
                if (resultValue == null) return false;

                value = Convert.ToSingle(resultValue);
                return true;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Get attribute value for float raster unknown exception", exc);
            }
        }

        public bool GetImageRGBAAttributeValue(double x, double y, ref Int32 value)
        {
            try
            {
                object resultValue = layer.GetRasterAttributeValue(new LocatorNet(x, y), false);
                if (resultValue == null) return false;

                value = Convert.ToInt32(resultValue);
                return true;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Get attribute value for RGBA image unknown exception", exc);
            }
        }

        public bool GetImageGrayScaleAttributeValue(double x, double y, ref byte value)
        {
            try
            {
                object resultValue = layer.GetRasterAttributeValue(new LocatorNet(x, y), false);
                if (resultValue == null) return false;

                // Convert.ToByte throws OverflowException for a result outside 0 to 255, such as
                // 300. The catch below wraps that into LidarAccessException.
                value = Convert.ToByte(resultValue);
                return true;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Get attribute value for grey scale image unknown exception", exc);
            }
        }
    }
}
