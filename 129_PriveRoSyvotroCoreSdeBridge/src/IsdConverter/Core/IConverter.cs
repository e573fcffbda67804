using System;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core
{
	/// <summary>
	/// A source or target of a conversion, opened on a path; ConvertProcessor hands importers and
	/// exporters to its derived converters.
	/// </summary>
	public interface IConverter : IDisposable
	{
		bool Open(string path);
		void Close();
	}

	public interface IImporter : IConverter
	{
	}

	public interface IExporter : IConverter
	{
	}
}
