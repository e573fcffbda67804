/*
 * Gives Word files a print handler for the "document.batchplot" command and sends all default
 * commands to the batch-plot default handler.
 */
namespace Connectivity.Explorer.ExtensionHandler.Office
{
	/// <summary>
	/// Summary description for WordExtHandler.
	/// </summary>
	public class WordExtHandler : Connectivity.Explorer.Framework.IExtHandler
	{
	    /// <summary>
	    /// Each batch-plot request gets a new WordPrintHandler; any other command returns null.
	    /// </summary>
	    public object GetCommandHandler( string command , string filename , string fileClass)  
        {
            switch (command)
            {
                case "document.batchplot":
                    return new Connectivity.Explorer.ExtensionHandler.Office.WordPrintHandler();
                default:
                    return null;
            }
        }

        public object GetDefaultCommandHandler(string command)
        {
            Connectivity.Explorer.BatchPlot.DefaultExtHandler defaultHandlers = new Connectivity.Explorer.BatchPlot.DefaultExtHandler();

            return defaultHandlers.GetDefaultCommandHandler(command);
        }

    }
}
