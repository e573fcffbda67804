/*
 * Base for exporters. It only maps unexpected converter failures to ExportException.
 */
using System;

using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public abstract class BaseExport: BaseFileConverter
    {
        public BaseExport()
        {
        }

        protected override Exception CreateConverterException(string message, Exception e)
        {
            return (new ExportException(message, e));
        }
    }
}
