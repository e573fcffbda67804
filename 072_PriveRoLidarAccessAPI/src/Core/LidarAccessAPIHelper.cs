/*
 * Converts between EPSG codes and the SYVOTRO CoorSys/Projection pair through EPSGPrjConvertor,
 * and pushes the configured point-generalization threshold into GeneralizationNet. -1 stands for
 * "no projection" in both directions: GetEPSGCode on two nulls returns -1, and
 * GetSyvotroCoorSysProjection on -1 returns two nulls. Any failure in either conversion reaches
 * the caller as LidarAccessException. LidarLayer and the file converters call
 * SetGeneralizationParameters before they draw or convert.
 */
using System;

using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.SyvotroPlus.PlugIns.PluginGeneral.PrjConvertors.EPSGConvertor;

namespace PriveRo.LidarAccessAPI.Core
{
    internal static class LidarAccessAPIHelper
    {
        public static void SetGeneralizationParameters()
        {
            // The setting is read again on every call, so a changed
            // MinCountPointsForGeneralization (user-scoped, default 200) takes effect at the next
            // draw or conversion.
            GeneralizationNet.SetMinCountVerticesForPointGeneralization(LidarAccessAPISettings.Default.MinCountPointsForGeneralization);
        }

        /// <summary>
        /// An EPSG code of -1 means no projection: both outputs are null and the converter is never
        /// created. Any failure, including ConvertToSYVOTRO returning false, reaches the caller as
        /// LidarAccessException.
        /// </summary>
        public static void GetSyvotroCoorSysProjection(int epsg, out CoorSys coorSys, out Projection projection)
        {
            try
            {
                // Both outs are set before anything can fail. When a caller passes fields here,
                // those fields are therefore already null if the conversion later throws.
                coorSys = null;
                projection = null;
                if (epsg == -1) { return; }

                EPSGPrjConvertor convertor = new EPSGPrjConvertor();
                // The converter takes a 16-bit code, so the int is cast to ushort.
                convertor.EPSGCode = (ushort)epsg;

                if (convertor.ConvertToSYVOTRO())
                {
                    coorSys = convertor.MCoorSys;
                    projection = convertor.MProjection;
                }
                else
                {
                    // This plain Exception is caught just below and wrapped, so callers only ever
                    // see LidarAccessException.
                    throw new Exception("Function ConvertToSYVOTRO returns false");
                }
            }
            catch(Exception e)
            {
                throw new LidarAccessException("Convert EPSG code to SYVOTRO projection error", e);
            }
        }

        public static void GetEPSGCode(CoorSys coorSys, Projection projection, out int epsg)
        {
            try
            {
                epsg = -1;
                // Two nulls give -1, the same value that GetSyvotroCoorSysProjection maps back to
                // two nulls.
                if (projection == null && coorSys == null) { return; }

                EPSGPrjConvertor convertor = new EPSGPrjConvertor();
                // A projection takes precedence. The coordinate system is used only when there is
                // no projection, and then the converter is switched to geographic mode with
                // UseGeoCoorSys = true.
                if (projection != null)
                {
                    convertor.UseGeoCoorSys = false;
                    convertor.SYVOTROCode = (ushort)projection.SyvotroCode;
                }
                else
                {
                    convertor.UseGeoCoorSys = true;
                    convertor.SYVOTROCode = (ushort)coorSys.SyvotroCode;
                }

                if (convertor.ConvertFromSYVOTRO())
                {
                    // The converter's code is widened to int. -1 is kept only for the "no
                    // projection" case above.
                    epsg = convertor.EPSGCode;
                }
                else
                {
                    throw new Exception("Function ConvertFromSYVOTRO returns false");
                }
            }
            catch(Exception e)
            {
                throw new LidarAccessException("Convert SYVOTRO projection to EPSG code error", e);
            }
        }
    }
}
