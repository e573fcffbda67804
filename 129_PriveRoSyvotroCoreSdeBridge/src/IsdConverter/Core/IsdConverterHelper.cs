/*
 * An internal class with only an empty constructor and no members.
 */
namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core
{
	class IsdConverterHelper
	{
	  public IsdConverterHelper() 
	  {

	  }
	}
}
