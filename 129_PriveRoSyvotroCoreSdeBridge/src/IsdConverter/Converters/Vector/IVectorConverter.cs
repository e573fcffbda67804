using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector
{
	/// <summary>
	/// Reads vector objects one at a time: GetFirstObject starts over, GetNextObject goes on; null
	/// ends the data.
	/// </summary>
	public interface IVectorImporter : IImporter
	{
		object GetFirstObject();
		object GetNextObject();
	}

	/// <summary>
	/// Takes vector objects one at a time; false refuses one.
	/// </summary>
	public interface IVectorExporter : IExporter
	{
		bool AddObject(object obj);
	}
}
