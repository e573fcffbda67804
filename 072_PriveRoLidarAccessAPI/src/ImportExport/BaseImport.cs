/*
 * Base for importers. It only maps unexpected converter failures to ImportException.
 */
using System;

using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public abstract class BaseImport: BaseFileConverter
    {
        public BaseImport()
        {
        }

        protected override Exception CreateConverterException(string message, Exception e)
        {
            return (new ImportException(message, e));
        }
    }
}
