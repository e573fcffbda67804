/*
 * Provides a codec whose Importer property builds a new VectorImporter on every read, and whose
 * exporter is always null. Each importer takes the current plugin from Module1 when it is
 * constructed, and its Dispose calls Close.
 */
using System;
using PriveRo.IsdCodecAPI.Common;

public partial class VectorImporter : IVectorImporter
{
	public unsafe VectorImporter()
	{
		try
		{
			this.mIndexer = Module1.getCurrentPlugin();
		}
		catch (Exception ex)
		{
			// If fetching the plugin throws, Close runs before the exception is rethrown.
			this.Cleanup();
			throw ex;
		}
		this.mReader = null;
		this.mPoint = new Point();
	}

	private void Cleanup()
	{
		this.Close();
	}

	protected virtual void Dispose(bool t)
	{
		if (t)
		{
			this.Close();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	private unsafe IIndexerPlugin* mIndexer;

	private unsafe CodecFileReader* mReader;

	private Point mPoint;
}

public class VectorCodec : IVectorCodec, IDisposable
{
	public VectorCodec()
	{
	}

	public virtual string Name
	{
		get
		{
			return "CustomVectorCodec";
		}
	}

	public virtual string FormatType
	{
		get
		{
			return "CustomData";
		}
	}

	public virtual IVectorImporter Importer
	{
		get
		{
			// Every read returns a separate instance, so each caller owns and disposes its own
			// importer.
			return new VectorImporter();
		}
	}

	public virtual IVectorExporter Exporter
	{
		get
		{
			// Callers must handle null, since this codec offers no exporter.
			return null;
		}
	}

	protected virtual void Dispose(bool t)
	{
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
