/*
 * Maps Explorer command names to new AutoCAD-specific handler objects for DWG files. Constructing
 * the handler runs DwgDatabase's DBX initialization once per instance. Each GetCommandHandler call
 * builds a fresh handler object, while default handlers are delegated to DefaultExtHandler.
 */
using System;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.ExtensionHandler.Utilities;
using Connectivity.Explorer.Document;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    public class AutocadExtHandler : IExtHandler
    {
        #region Constructor

        public AutocadExtHandler(){
            DwgDatabase.InitializeDbx();
        }

        #endregion

        #region IExtHandler Members

        /// <summary>
        /// Creates a new DefaultExtHandler on every call and returns whatever it supplies for the
        /// command.
        /// </summary>
        public object GetDefaultCommandHandler(string command)
        {
            IExtHandler handler = new DefaultExtHandler();
            return handler.GetDefaultCommandHandler(command);
        }

        /// <summary>
        /// filename and fileClass are not consulted; only the command string picks the handler.
        /// Matching is exact and case-sensitive. An unlisted command, or a handler constructor that
        /// throws, yields null.
        /// </summary>
        public object GetCommandHandler(string command, string filename, string fileClass)
        {
            object commandHandler = null;

            try
            {
                switch (command)
                {
                    case "document.batchplot":
                        commandHandler = new AutocadPrintHandler();
                        break;
                    case "document.rename":
                        commandHandler = new RenameExtensionHandler();
                        break;
                    case "document.replace":
                        commandHandler = new ReplaceExtensionHandler();
                        break;
                    case "document.updateview":
                        commandHandler = new UpdateViewExtensionHandler();
                        break;

                    case "document.filecopyandcut":
                        commandHandler = new PastableFileExtensionHandler();
                        break;
                }
            }
            catch (Exception)
            {
                commandHandler = null;
            }

            return commandHandler;
        }
        #endregion
    }
}
