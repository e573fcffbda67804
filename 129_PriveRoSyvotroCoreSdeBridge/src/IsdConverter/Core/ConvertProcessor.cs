/*
 * Base for converters that move data between external files, read by an IImporter or written by an
 * IExporter, and native layers; derived classes do the per-type work. ImportData and ExportData
 * run a fixed sequence: validate the importer or exporter, reset the stop flag and progress, open
 * the source, build a reprojection, open or create the layer, call DoImportData or DoExportData,
 * close everything in reverse order in finally blocks, and throw if a stop was requested. The stop
 * flag, progress and description are native cells allocated in the constructor and freed by
 * Dispose.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Common.Localization;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.GISCore;
using ATL;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core
{
	/// <summary>
	/// Failures the processor detects itself, and the wrapper for any other exception except
	/// ProcessTerminatedException; ImportData and ExportData let it through unwrapped.
	/// </summary>
	[Serializable()]
	public class ConvertProcessorException : Exception
	{
		public ConvertProcessorException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ConvertProcessorException(string message) : base(message)
		{
		}

		public ConvertProcessorException()
		{
		}
	}


	public abstract class ConvertProcessor : IDisposable
	{
		/// <summary>
		/// True for the whole of ImportData or ExportData and reset in their finally blocks;
		/// volatile so a read from another thread sees the current value.
		/// </summary>
		protected volatile bool busy;
		protected bool disposed;
		/// <summary>
		/// Native cells shared with the conversion code; each may be null after a failed
		/// allocation, and every reader checks for that.
		/// </summary>
		protected unsafe bool* taskTerminateFlag;
		protected unsafe double* taskProgress;
		protected unsafe NativeDescription* taskDescription;

		/// <summary>
		/// Decides which data types this converter accepts; SupportDataType reports it and
		/// ImportData rejects data it refuses.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected abstract bool CheckDadaType(SystemNet.ObjectsNetEnum dataType);
		protected abstract void CheckImporter(IImporter importer);
		protected abstract void CheckExporter(IExporter exporter);
		protected abstract DataInfo CreateDataInfo();

		/// <summary>
		/// Returns false when the needed space is unknown, which skips the disk check; otherwise
		/// writes into space the byte count compared with the drive's free space.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected abstract unsafe bool GetRequiredDiskSpace(DataInfo dataInfo, ImportParameters parameters, Reprojector* reprojector, ulong* space);
		protected abstract unsafe void DoImportData(ACLayer* layer, IImporter importer, DataInfo dataInfo, ImportParameters parameters, Reprojector* reprojector);
		protected abstract unsafe void DoExportData(ACLayer* layer, IExporter exporter, ExportParameters parameters, Reprojector* reprojector);

		public virtual void Dispose()
		{

			Dispose(true);
			GC.SuppressFinalize(this);

		}

		/// <summary>
		/// Nulls each pointer after freeing it, so TaskProgress then returns 0.0, TaskDescription
		/// an empty string and Terminated false.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{

			NativeDescription* ptr;


			if (!this.disposed)
			{
				Module1.delete(this.taskTerminateFlag);
				this.taskTerminateFlag = null;
				Module1.delete(this.taskProgress);
				this.taskProgress = null;
				ptr = this.taskDescription;
				if (ptr != null)
				{
					Module1.ReleaseAe(ptr, 1u);
				}
				this.taskDescription = null;
				this.disposed = true;
			}

		}

		public bool Busy
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				result = this.busy;
				return result;
			}
		}

		public unsafe double TaskProgress
		{
			get
			{
				double result;
				if (this.taskProgress != null)
				{
					result = *this.taskProgress;
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
		}

		/// <summary>
		/// Allocates a one-byte stop flag and an eight-byte progress value, both zeroed, and a
		/// description created in an eight-byte block; a failed allocation leaves that pointer
		/// null.
		/// </summary>
		public unsafe ConvertProcessor()
		{

			bool* terminateFlag = null;
			double* progress = null;
			NativeDescription* descriptionBlock;
			NativeDescription* description = null;
			void* block;

			this.busy = false;
			this.disposed = false;
			block = Module1.@new(1ul);
			if (block != null)
			{
				*(sbyte*)block = 0;
				terminateFlag = (bool*)block;
			}
			else
			{
				terminateFlag = null;
			}
			this.taskTerminateFlag = terminateFlag;
			block = Module1.@new(8ul);
			if (block != null)
			{
				*(double*)block = 0.0;
				progress = (double*)block;
			}
			else
			{
				progress = null;
			}
			this.taskProgress = progress;
			descriptionBlock = (NativeDescription*)Module1.@new(8ul);
			if (descriptionBlock != null)
			{
				description = descriptionBlock->Create();
			}
			else
			{
				description = null;
			}
			this.taskDescription = description;

			Module1._set_sbh_threshold(1016ul);


		}

		/// <summary>
		/// The request lasts until the next StartTask clears it, so calling this before a task
		/// starts does not stop that task; during a task, derived converters read it through
		/// Terminated.
		/// </summary>
		public unsafe void TerminateTask()
		{

			if (this.taskTerminateFlag != null)
			{
				*(sbyte*)this.taskTerminateFlag = 1;
			}

		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SupportDataType(SystemNet.ObjectsNetEnum dataType)
		{
			bool result;
			result = this.CheckDadaType(dataType);
			return result;
		}

		/// <summary>
		/// The description the native conversion code writes for the running task; empty once it
		/// is freed.
		/// </summary>
		public unsafe string TaskDescription
		{
			get
			{
				if (this.taskDescription == null)
				{
					return String.Empty;
				}
				return new string(((TaskDescriptionChars*)this.taskDescription)->CString());
			}
		}

		/// <summary>
		/// Imports what the importer reads from source into a new layer at dest, in the parameters'
		/// coordinate system. The layer and the reprojection are the native engine's. A terminated
		/// task ends in ProcessTerminatedException, any other failure in ConvertProcessorException
		/// holding its cause.
		/// </summary>
		public unsafe void ImportData(string source, string dest, IImporter importer, ImportParameters parameters)
		{
			// Set before validation, so it is true even when the call fails at once; the outer
			// finally resets it.
			this.busy = true;
			try
			{
				// Runs before the source is opened, so a rejection leaves no file open.
				this.CheckImporter(importer);
				this.StartTask();
				if (!importer.Open(source))
				{
					throw new ConvertProcessorException("Unable to open " + source);
				}
				try
				{
					DataInfo dataInfo = importer.GetDataInfo();
					// A null DataInfo counts as unsupported.
					if (dataInfo == null || !this.CheckDadaType(dataInfo.DataType))
					{
						throw new ConvertProcessorException("Unsupported data type");
					}
					// Created before the layer and released after it is closed, with the importer
					// closed last, so every exit path frees all three.
					Reprojector* reprojector = NewReprojector(dataInfo.CoorSys, dataInfo.Projection, parameters.CoorSys, parameters.Projection);
					try
					{
						// The space the task needs is checked against the free space of the target's drive.
						ulong space = 0;
						// Example: if the converter needs 5 GB and the root drive of dest's full
						// path has 3 GB free, the import stops before any layer is created. A
						// relative dest resolves against the current directory, and DriveInfo
						// errors end as "Import data error".
						if (this.GetRequiredDiskSpace(dataInfo, parameters, reprojector, &space) &&
							(ulong)new DriveInfo(Path.GetPathRoot(Path.GetFullPath(dest))).AvailableFreeSpace < space)
						{
							throw new ConvertProcessorException("Not enough disk space");
						}
						ACLayer* layer = CreateLayer(dest, dataInfo.DataType, parameters);
						try
						{
							this.DoImportData(layer, importer, dataInfo, parameters, reprojector);
						}
						finally
						{
							Module1.IsdConverter_CloseLayer(layer);
						}
					}
					finally
					{
						Module1.IsdConverter_ReleaseReprojector(reprojector);
					}
				}
				finally
				{
					importer.Close();
				}
				// Checked once everything is closed, so a stop during DoImportData still closes
				// the layer before ProcessTerminatedException is thrown.
				this.CheckTerminated();
			}
			catch (ProcessTerminatedException)
			{
				throw;
			}
			catch (ConvertProcessorException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new ConvertProcessorException("Import data error", ex);
			}
			finally
			{
				this.busy = false;
			}
		}

		/// <summary>
		/// Exports the layer at source through the exporter to dest, in the parameters' coordinate
		/// system; it ends as ImportData does.
		/// </summary>
		public unsafe void ExportData(string source, string dest, IExporter exporter, ExportParameters parameters)
		{
			this.busy = true;
			try
			{
				this.CheckExporter(exporter);
				this.StartTask();
				ACLayer* layer;
				// Pinning gives the native call a stable pointer to the string's characters.
				fixed (char* path = source)
				{
					layer = Module1.IsdConverter_OpenLayer(path);
				}
				if (layer == null)
				{
					throw new ConvertProcessorException("Unable to open " + source);
				}
				try
				{
					if (!exporter.Open(dest))
					{
						throw new ConvertProcessorException("Unable to open " + dest);
					}
					try
					{
						// The source systems are the layer's own, made managed here and native
						// again inside NewReprojector; the reprojector, exporter and layer are
						// then released in that order.
						Reprojector* reprojector = NewReprojector(ReprojectionNet.CoorSysToManaged(layer->GetCoordinateDescriptor()),
							ReprojectionNet.ProjectionToManaged(layer->GetProjectionDescriptor()), parameters.CoorSys, parameters.Projection);
						try
						{
							this.DoExportData(layer, exporter, parameters, reprojector);
						}
						finally
						{
							Module1.IsdConverter_ReleaseReprojector(reprojector);
						}
					}
					finally
					{
						exporter.Close();
					}
				}
				finally
				{
					Module1.IsdConverter_CloseLayer(layer);
				}
				this.CheckTerminated();
			}
			catch (ProcessTerminatedException)
			{
				throw;
			}
			catch (ConvertProcessorException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new ConvertProcessorException("Export data error", ex);
			}
			finally
			{
				this.busy = false;
			}
		}

		/// <summary>
		/// Whether the running task was asked to stop; the derived converters end their loops on it.
		/// </summary>
		protected unsafe bool Terminated
		{
			// Any nonzero byte counts as a stop request; a null cell reads as not terminated.
			get { return this.taskTerminateFlag != null && *(sbyte*)this.taskTerminateFlag != 0; }
		}

		/// <summary>
		/// Sets the progress of the running task, in percent.
		/// </summary>
		protected unsafe void SetProgress(double progress)
		{
			if (this.taskProgress != null)
			{
				*this.taskProgress = progress;
			}
		}

		/// <summary>
		/// Clears any earlier stop request and sets progress to 0 before each task.
		/// </summary>
		private unsafe void StartTask()
		{
			if (this.taskTerminateFlag != null)
			{
				*(sbyte*)this.taskTerminateFlag = 0;
			}
			this.SetProgress(0.0);
		}

		private void CheckTerminated()
		{
			if (this.Terminated)
			{
				throw new ProcessTerminatedException();
			}
		}

		/// <summary>
		/// The native reprojection from the source's systems to the target's; the native copies of
		/// the systems are released once it is made.
		/// </summary>
		private static unsafe Reprojector* NewReprojector(CoorSys sourceCoorSys, Projection sourceProjection, CoorSys coorSys, Projection projection)
		{
			GeoCoorSys* sourceGeo = (GeoCoorSys*)ReprojectionNet.CoorSysToU(sourceCoorSys).ToPointer();
			PrjCoorSys* sourcePrj = (PrjCoorSys*)ReprojectionNet.ProjectionToU(sourceProjection).ToPointer();
			GeoCoorSys* targetGeo = (GeoCoorSys*)ReprojectionNet.CoorSysToU(coorSys).ToPointer();
			PrjCoorSys* targetPrj = (PrjCoorSys*)ReprojectionNet.ProjectionToU(projection).ToPointer();
			// The finally releases the four native systems even when creation throws.
			try
			{
				return Module1.IsdConverter_CreateReprojector(sourceGeo, sourcePrj, targetGeo, targetPrj);
			}
			finally
			{
				ReleaseSystems(sourceGeo, sourcePrj);
				ReleaseSystems(targetGeo, targetPrj);
			}
		}

		/// <summary>
		/// A new native layer at dest for the data type, in the parameters' coordinate system.
		/// </summary>
		private static unsafe ACLayer* CreateLayer(string dest, SystemNet.ObjectsNetEnum dataType, ImportParameters parameters)
		{
			GeoCoorSys* geo = (GeoCoorSys*)ReprojectionNet.CoorSysToU(parameters.CoorSys).ToPointer();
			PrjCoorSys* prj = (PrjCoorSys*)ReprojectionNet.ProjectionToU(parameters.Projection).ToPointer();
			try
			{
				ACLayer* layer;
				fixed (char* path = dest)
				{
					layer = Module1.IsdConverter_CreateLayer(path, (int)dataType, geo, prj, parameters.BuildPyramid);
				}
				if (layer == null)
				{
					throw new ConvertProcessorException("Unable to create " + dest);
				}
				return layer;
			}
			finally
			{
				ReleaseSystems(geo, prj);
			}
		}

		/// <summary>
		/// Each null pointer is skipped, so either half of a system may be absent.
		/// </summary>
		private static unsafe void ReleaseSystems(GeoCoorSys* geo, PrjCoorSys* prj)
		{
			if (geo != null)
			{
				ReprojectionNet.ReleaseGeoCoorSys(new IntPtr(geo));
			}
			if (prj != null)
			{
				ReprojectionNet.ReleasePrjCoorSys(new IntPtr(prj));
			}
		}

	}
}
