using System;
using System.Runtime.InteropServices;

using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Common.Localization;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.GISCore;
using ATL;

namespace PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core
{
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


	/// <summary>
	/// Base for import and export jobs. The terminate flag, the progress and the description live
	/// in native memory, so native conversion code can read and write them through their pointers
	/// while the job runs.
	/// </summary>
	public abstract class ConvertProcessor : IDisposable
	{
		/// <summary>
		/// Volatile so that Busy reads the latest value set by the job's thread.
		/// </summary>
		protected volatile bool busy;
		protected bool disposed;
		protected unsafe bool* taskTerminateFlag;
		protected unsafe double* taskProgress;
		protected unsafe NativeDescription* taskDescription;

		[return: MarshalAs(UnmanagedType.U1)]
		protected abstract bool CheckDadaType(SystemNet.ObjectsNetEnum dataType);
		protected abstract void CheckImporter(IImporter importer);
		protected abstract void CheckExporter(IExporter exporter);
		protected abstract DataInfo CreateDataInfo();

		[return: MarshalAs(UnmanagedType.U1)]
		protected abstract unsafe bool GetRequiredDiskSpace(DataInfo dataInfo, ImportParameters parameters, Reprojector* reprojector, ulong* space);
		protected abstract unsafe void DoImportData(ACLayer* layer, IImporter importer, DataInfo dataInfo, ImportParameters parameters, Reprojector* reprojector);
		protected abstract unsafe void DoExportData(ACLayer* layer, IExporter exporter, ExportParameters parameters, Reprojector* reprojector);

		public virtual void Dispose()
		{

			Dispose(true);
			GC.SuppressFinalize(this);

		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{

			NativeDescription* ptr;


			// The disposed flag makes repeat calls do nothing. Pointers are set to null so that
			// TaskProgress and TerminateTask skip them afterwards.
			if (!this.disposed)
			{
				Module1.delete(this.taskTerminateFlag);
				this.taskTerminateFlag = (bool*)((void*)null);
				Module1.delete(this.taskProgress);
				this.taskProgress = (double*)((void*)null);
				ptr = this.taskDescription;
				if (ptr != null)
				{
					Module1.ReleaseAe(ptr, 1u);
				}
				this.taskDescription = (NativeDescription*)((void*)null);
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
				// Reports 0 when the progress cell was not allocated or has already been freed.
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

		public unsafe ConvertProcessor()
		{

			bool* value = null;
			double* value2 = null;
			NativeDescription* ptr;
			NativeDescription* value3 = null;
			void* ptr2;

			this.busy = false;
			this.disposed = false;
			// One byte for the terminate flag, starting at 0 (not terminated). If allocation
			// fails, the pointer stays null.
			ptr2 = Module1.@new(1ul);
			if (ptr2 != null)
			{
				*(sbyte*)ptr2 = 0;
				value = (bool*)ptr2;
			}
			else
			{
				value = (bool*)((void*)null);
			}
			this.taskTerminateFlag = value;
			// Eight bytes for a double progress value, starting at 0.0.
			ptr2 = Module1.@new(8ul);
			if (ptr2 != null)
			{
				*(double*)ptr2 = 0.0;
				value2 = (double*)ptr2;
			}
			else
			{
				value2 = (double*)((void*)null);
			}
			this.taskProgress = value2;
			ptr = (NativeDescription*)Module1.@new(8ul);
			if (ptr != null)
			{
				value3 = ptr->Create();
			}
			else
			{
				value3 = (NativeDescription*)((void*)null);
			}
			this.taskDescription = value3;

			// Sets the C runtime small-block heap threshold to 1016 bytes.
			Module1._set_sbh_threshold(1016ul);


		}

		/// <summary>
		/// Sets the shared flag to 1, which native code can poll to stop early. It does nothing
		/// once the flag is freed.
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

	}
}
