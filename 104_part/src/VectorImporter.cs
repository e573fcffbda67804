using PriveRo.IsdCodecAPI.Common;

/// <summary>
/// The reading half of the importer: the file is opened through the host's indexer plug-in, and
/// each point read fills the one Point the importer holds, which it hands back until the next read.
/// </summary>
public partial class VectorImporter
{
	public unsafe bool Open(string path)
	{
		this.Close();
		this.mReader = Module1.OpenCodecFileReader(this.mIndexer, path);
		return this.mReader != null;
	}

	public unsafe void Close()
	{
		if (this.mReader != null)
		{
			Module1.CloseCodecFileReader(this.mReader);
			this.mReader = null;
		}
	}

	/// <summary>
	/// The extent, Z range, point count and EPSG code of the opened file; null when none is open
	/// or the reader can't tell them.
	/// </summary>
	public unsafe DataInfo GetDataInfo()
	{
		if (this.mReader == null)
		{
			return null;
		}
		double* extent = stackalloc double[4];
		double zMin, zMax;
		ulong count;
		int epsg;
		if (!Module1.GetCodecFileInfo(this.mReader, extent, &zMin, &zMax, &count, &epsg))
		{
			return null;
		}
		return new VectorDataInfo(new Extent(extent[0], extent[1], extent[2], extent[3]), zMin, zMax, count, epsg);
	}

	public unsafe Point GetFirstPoint()
	{
		if (this.mReader == null)
		{
			return null;
		}
		Module1.RewindCodecFileReader(this.mReader);
		return this.ReadPoint();
	}

	public unsafe Point GetNextPoint()
	{
		if (this.mReader == null)
		{
			return null;
		}
		return this.ReadPoint();
	}

	/// <summary>
	/// Null past the last point.
	/// </summary>
	private unsafe Point ReadPoint()
	{
		double* location = stackalloc double[3];
		byte* color = stackalloc byte[3];
		float intensity;
		byte classification;
		double gpsTime;
		if (!Module1.ReadCodecFilePoint(this.mReader, location, &intensity, &classification, &gpsTime, color))
		{
			return null;
		}
		this.mPoint.X = location[0];
		this.mPoint.Y = location[1];
		this.mPoint.Z = location[2];
		this.mPoint.Intensity = intensity;
		this.mPoint.Classification = classification;
		this.mPoint.GPSTime = gpsTime;
		this.mPoint.Red = color[0];
		this.mPoint.Green = color[1];
		this.mPoint.Blue = color[2];
		return this.mPoint;
	}
}
