/*
 * Export options hold only the target systems inherited from ConvertParameters.
 */
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core
{
	public abstract class ExportParameters : ConvertParameters
	{
		public ExportParameters() 
		{

		}
	}
}
