/*
 * Checks add and check-in commands for the extensions listed on the handler and blocks
 * drawing-type files that would lose their dependencies. Each method builds a FixReferenceUtils
 * from the request context and tests the local path against four file-type checks. ValidateAddFile
 * refuses any file that matches. ValidateCheckinFile refuses a matching file only when its local
 * copy differs from the latest vault version. A refusal returns false with the long and short
 * resource messages set; every other outcome returns true with both messages null.
 */
namespace Connectivity.Request.ExtensionHandler.Autocad
{
    using System;
    using Connectivity.Request.Document.Currency.ExtensionHandler;
    using FileOwner = Connectivity.Request.Document.Currency.ExtensionHandler.FileOwner;
    using Connectivity.Proxies.Document;
    using Connectivity.Request.Document.Service;
    using Connectivity.Request.Document.Services;
    using Connectivity.Request.ExtensionHandler.Autocad.Internal;
    using Connectivity.Request.Runtime;
    using Connectivity.Request.Common.Internal.Utils;
    using Connectivity.Request.Document.Shared.Utils;
    using Connectivity.Services.Document;

    /// <summary>
    /// The attribute ties the handler to these extensions, but the methods classify each path
    /// again, so a path that none of the four FixReferenceUtils checks recognises passes both
    /// validations.
    /// </summary>
    [ExtensionHandler(new string[] { "dwg", "dws", "wdp", "wdt", "wdl", "wdd", "dat", "wdw", "loc", "mst", "wdr", "wdx", "wdi", "wdf", "wdn", "wda", "inst", "dgn", "hlm", "s01", "sht", "dgnlib", "rdl" },
        FileOwner = FileOwner.AutoCAD)]
    public class CommandValidatorExtensionHandler : ICommandValidatorExtensionHandler
    {
        #region Public Functions
        // The result depends only on the file type of localFilePath; fileClassification and
        // virtualRoot are not read.
        public bool ValidateAddFile(RequestContext rContext, DocumentServiceProxy.FileClassification fileClassification,
            string localFilePath, string virtualRoot, out string longResultMessage, out string shortResultMessage)
        {
            FixReferenceUtils fixReferenceUtils = new FixReferenceUtils(rContext);

            // The checks short-circuit, so the first matching type decides and the later checks
            // are not run.
            if (fixReferenceUtils.IsDwgFile(localFilePath)
                || fixReferenceUtils.IsAceConfigFile(localFilePath)
                || fixReferenceUtils.IsAceProjectFile(localFilePath)
                || fixReferenceUtils.IsDgnFile(localFilePath)
                )
            {
                longResultMessage = Resource.addFilesValidatorNoDependenciesLong;
                shortResultMessage = Resource.addFilesValidatorNoDependenciesShort;

                // Don't let AutoCAD files be added to the vault without dependencies.
                return false;
            }

            longResultMessage = null;
            shortResultMessage = null;

            return true;
        }

        // Unlike adding, check-in blocks a drawing-type file only when it has local changes,
        // because an unmodified copy cannot drop any references.
        public bool ValidateCheckinFile(RequestContext rContext, File file, string localFilePath, out string longResultMessage,
            out string shortResultMessage)
        {
            // A null file or an empty path passes at once, before any helper is built or any
            // comparison is made.
            if (file == null || string.IsNullOrEmpty(localFilePath))
            {
                longResultMessage = null;
                shortResultMessage = null;
                return true;
            }

            FixReferenceUtils fixReferenceUtils = new FixReferenceUtils(rContext);
            Connectivity.Request.Document.Shared.Utils.FileUtils crcFileUtils = new Connectivity.Request.Document.Shared.Utils.FileUtils(rContext);

            if (fixReferenceUtils.IsDwgFile(localFilePath)
                || fixReferenceUtils.IsAceConfigFile(localFilePath)
                || fixReferenceUtils.IsAceProjectFile(localFilePath)
                || fixReferenceUtils.IsDgnFile(localFilePath)
                )
            {
                try
                {
                    // If the local file matches the latest vault version, execution falls through
                    // to the passing result at the end.
                    if (!crcFileUtils.LocalFileMatchesLatestVaultFile(file, localFilePath))
                    {
                        longResultMessage = Resource.checkinFilesValidatorNoDependenciesLong;
                        shortResultMessage = Resource.checkinFilesValidatorNoDependenciesShort;

                        // Don't let AutoCAD files be checked-in without dependencies, this might cause
                        // loaded CCC files (files dependent on the file) to be missing references,
                        // by removing xrefs (or other dependencies) that may not be loaded.
                        return false;
                    }
                }
                catch (ArgumentException ex)
                {
                    // Only an ArgumentException whose message equals "localFilePath", ignoring
                    // case, is treated as a pass. Any other ArgumentException propagates.
                    if (String.Compare(ex.Message, "localFilePath", StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        // this can occur when someone has undone an add file, since there is
                        // no longer a local file path we just say that the validation passes.
                        longResultMessage = null;
                        shortResultMessage = null;
                        return true;
                    }
                    else
                        throw;
                }
            }

            longResultMessage = null;
            shortResultMessage = null;
            return true;
        }
        #endregion
    }
}
