/*
 * Template for file converters. CanConvertFile, CheckFreeDiskSpace and ConvertFile each set the
 * generalization parameters, call the subclass's Do* method and translate exceptions. Known AC*
 * exceptions and LidarAccessException pass through, and ACIncorrectFileFormatException becomes
 * ACWrongDataFormatException. Other failures become whatever CreateConverterException builds,
 * except in CanConvertFile, where they turn into false. Subclasses supply the engine work, Name,
 * progress and termination, and read OutputEPSGCode for the target projection.
 */
using System;
using System.Runtime.CompilerServices;

using PriveRo.Syvotro.Common;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    public abstract class BaseFileConverter: IConvertibleFile, IProcess, IDisposable
    {
        public BaseFileConverter()
        {
            // -1 means no output projection; see LidarAccessAPIHelper.GetSyvotroCoorSysProjection.
            this.OutputEPSGCode = -1;
        }

        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// The subclasses here read it each time they build parameters, so a change applies from
        /// the next call on.
        /// </summary>
        public int OutputEPSGCode
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the other two wrappers, an unrecognised failure here means "cannot convert" and
        /// returns false. Missing files, open errors, reprojection errors and LidarAccessException,
        /// which includes a failed EPSG conversion, still throw.
        /// </summary>
        public bool CanConvertFile(string sourceFileName)
        {
            try
            {
                LidarAccessAPIHelper.SetGeneralizationParameters();
                return (DoCanConvertFile(sourceFileName));
            }
            catch (ACFileNotFoundException)
            {
                throw;
            }
            catch (ACOpenFileException)
            {
                throw;
            }
            catch (ACReprojectionImpossibleException)
            {
                throw;
            }
            catch (LidarAccessException)
            {
                throw;
            }
            catch
            {
                return(false);
            }
        }

        /// <summary>
        /// size is passed by ref to DoCheckFreeDiskSpace, and its value on return is whatever the
        /// subclass's engine writes.
        /// </summary>
        public bool CheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size)
        {
            try
            {
                LidarAccessAPIHelper.SetGeneralizationParameters();
                return (DoCheckFreeDiskSpace(sourceFileName, destFileName, ref size));
            }
            catch (ACFileNotFoundException)
            {
                throw;
            }
            catch (ACOpenFileException)
            {
                throw;
            }
            catch (ACIncorrectFileFormatException e)
            {
                // The new exception reuses the original's message and inner exception rather than
                // wrapping the original itself.
                throw new ACWrongDataFormatException(e.Message, e.InnerException);
            }
            catch (ACWrongDataFormatException)
            {
                throw;
            }
            catch (ACReprojectionImpossibleException)
            {
                throw;
            }
            catch (LidarAccessException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw CreateConverterException("Check free disk space unknown exception", e);
            }
        }
        /// <summary>
        /// Same pattern as CheckFreeDiskSpace, plus termination handling. An unknown failure in
        /// ExportTIFF, for example, is reported as "TIFF Export unknown exception".
        /// </summary>
        public bool ConvertFile(string sourceFileName, string destFileName)
        {
            try
            {
                LidarAccessAPIHelper.SetGeneralizationParameters();
                return (DoConvertFile(sourceFileName, destFileName));
            }
            catch (ProcessTerminatedException)
            {
                // Subscribers hear about the termination before the exception is rethrown to the
                // caller.
                if (onTerminateProcessEvent != null)
                {
                    onTerminateProcessEvent(this, new TerminateProcessEventArgs());
                }
                throw;
            }
            catch (ACFileNotFoundException)
            {
                throw;
            }
            catch (ACOpenFileException)
            {
                throw;
            }
            catch (ACCreateFileException)
            {
                throw;
            }
            catch (ACNotEnoughFreeDiskSpaceException)
            {
                throw;
            }
            catch (ACIncorrectFileFormatException e)
            {
                throw new ACWrongDataFormatException(e.Message, e.InnerException);
            }
            catch (ACWrongDataFormatException)
            {
                throw;
            }
            catch (ACReprojectionImpossibleException)
            {
                throw;
            }
            catch (LidarAccessException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw CreateConverterException(string.Format("{0} unknown exception", this.Name), e);
            }
        }

		/// <summary>
		/// The Do* methods are reached only through the public wrappers, so the generalization
		/// setup and exception mapping always apply around them.
		/// </summary>
		protected abstract bool DoCanConvertFile(string sourceFileName);

        protected abstract bool DoCheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size);

        protected abstract bool DoConvertFile(string sourceFileName, string destFileName);

        /// <summary>
        /// Returns the exception rather than throwing it, and the wrappers throw what it returns.
        /// </summary>
        protected abstract Exception CreateConverterException(string message, Exception e);

        public abstract double ProcessProgress { get; }

        public abstract string ProcessDescription { get; }
        
        public abstract void TerminateProcess();

        /// <summary>
        /// Backing delegate for TerminateProcessEvent. Of the three wrappers, only ConvertFile
        /// raises it.
        /// </summary>
        private event EventHandler<TerminateProcessEventArgs> onTerminateProcessEvent;

        public event EventHandler<TerminateProcessEventArgs> TerminateProcessEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onTerminateProcessEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onTerminateProcessEvent -= value;
            }
        }

        /// <summary>
        /// Only marks the object as disposed. Subclasses release their engine and then call this
        /// from a finally block.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~BaseFileConverter()
        {
            Dispose (false);
        }

        private bool disposed = false;
    }
}
