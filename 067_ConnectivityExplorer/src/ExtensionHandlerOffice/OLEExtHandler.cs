/*
 * Supplies no file-specific command handlers and sends every default command to the document
 * default handler.
 */
namespace Connectivity.Explorer.ExtensionHandlerOffice
{
	/// <summary>
	/// Summary description for OLEExtHandler.
	/// </summary>
	public class OLEExtHandler : Connectivity.Explorer.Framework.IExtHandler
	{
	    /// <summary>
	    /// Returns null for every command, filename and file class.
	    /// </summary>
	    public object GetCommandHandler(string command, string filename, string fileClass)
		{
			return null;
		}

		public object GetDefaultCommandHandler(string command)
		{
			Connectivity.Explorer.Document.DefaultExtHandler defaultHandler = 
				new Connectivity.Explorer.Document.DefaultExtHandler();

			return defaultHandler.GetDefaultCommandHandler(command);
		}
	}
}
