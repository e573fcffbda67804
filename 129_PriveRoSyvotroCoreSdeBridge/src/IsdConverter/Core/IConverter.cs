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

	/// <summary>
	/// Describes the opened source before its data is read.
	/// </summary>
	public interface IImporter : IConverter
	{
		DataInfo GetDataInfo();
	}

	/// <summary>
	/// Takes the description of the data before the data itself; false refuses it.
	/// </summary>
	public interface IExporter : IConverter
	{
		bool SetDataInfo(DataInfo dataInfo);
	}
}
