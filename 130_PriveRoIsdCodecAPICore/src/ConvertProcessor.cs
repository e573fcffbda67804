/*
 * Runs one import from a foreign file into an ISD directory, or one export back, through a
 * converter processor chosen by a registered codec. Init must run first: it loads the codec,
 * checks it through a CodecBridge and asks the bridge's ConverterFactory for the inner processor,
 * storing codecInfo, codecBridge and processor only when every step succeeds. ImportData and
 * ExportData read that shared state, lock on the inner processor, build an adapter and converted
 * parameters from the bridge and hand them over. Progress, description and termination pass
 * through to the inner processor, and a terminated run raises TerminateProcessEvent before the
 * exception is rethrown.
 */
using System;
using System.Runtime.CompilerServices;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.Syvotro.Common;
using PriveRo.IsdCodecAPI.Common;
using IsdConverter = PriveRo.Syvotro.Core.SdeBridge.IsdConverter;


namespace PriveRo.IsdCodecAPI.Core
{
    /// <summary>
    /// Convert process class. 
    /// Can import one data file and export into one data file.
    /// </summary>
    public sealed class ConvertProcessor : IProcess, IDisposable
    {
        #region Private fields

        /// <summary>
        /// These three fields are set together by Init and cleared together by Init's first step
        /// and by Dispose; ImportData and ExportData require all three to be set.
        /// </summary>
        private CodecInfo codecInfo;
        private CodecBridge codecBridge;
        private IsdConverter.Core.ConvertProcessor processor;
        /// <summary>
        /// Backing delegate for TerminateProcessEvent; null while nobody is subscribed.
        /// </summary>
        private EventHandler<TerminateProcessEventArgs> terminateEvent;

        private bool disposed = false;

        #endregion

        #region ctor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ConvertProcessor()
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes ConvertProcessor.
        /// </summary>
        /// <param name="codecInfo">Information about the codec used.</param>
        public void Init(CodecInfo codecInfo)
        {
            try
            {
                // Locks on the instance, the same monitor the synchronized event accessors use, so
                // re-initialising and changing subscriptions do not overlap.
                lock (this)
                {
                    // Clearing first means a failed Init leaves the object uninitialised instead
                    // of keeping the previous codec, and ImportData or ExportData then report that
                    // it was not initialized.
                    this.codecInfo = null;
                    this.codecBridge = null;
                    this.processor = null;

                    if (codecInfo == null) throw new IsdCodecApiException("Codec info is null");

                    ICodec codec = IsdCodecApiHelper.GetCodec(codecInfo);
                    if (codec == null) throw new IsdCodecApiException("The codec assembly specified does not contain corresponding codec");

                    CodecBridge codecBridge = IsdCodecApiHelper.CreateCodecBridge(codec);
                    if (codecBridge == null || !codecBridge.CheckCorrectnessCodec(codecInfo))
                        throw new IsdCodecApiException("The codec is incorrect");

                    // Reading ConverterFactory makes the bridge create and cache its factory from
                    // SyvotroDataType; null here means no factory exists for that type.
                    if (codecBridge.ConverterFactory == null)
                        throw new IsdCodecApiException("Unknown data type");
                    IsdConverter.Core.ConvertProcessor processor = codecBridge.ConverterFactory.CreateConvertProcessor();
                    if (processor == null)
                        throw new IsdCodecApiException("Unknown data type");

                    // Assigned only after every check has passed, so the three fields come from
                    // the same successful call.
                    this.codecInfo = codecInfo;
                    this.codecBridge = codecBridge;
                    this.processor = processor;
                }
            }
            catch (IsdCodecApiException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Init convert processor error", ex);
            }
        }
#pragma warning disable 389
        /// <summary>
        /// Imports data from foreign file into ISD.
        /// </summary>
        /// <param name="source">Full file path to foreign file.</param>
        /// <param name="dest">Destination path to ISD directory.</param>
        /// <param name="parameters">Extended import parameters.</param>
        public void ImportData(string source, string dest, ImportParameters parameters)
        {
            // Checked before any work: Init must have succeeded, the codec must be registered as
            // importable, and both paths must be non-empty; the paths are not checked against the
            // file system here.
            if (codecInfo == null || codecBridge == null || processor == null)
                throw new IsdCodecApiException("Convert processor was not initialized");

            if (!codecInfo.Importable)
                throw new IsdCodecApiException("The codec is not supported import");

            if (String.IsNullOrEmpty(source) || String.IsNullOrEmpty(dest))
                throw new IsdCodecApiException("File path is null or empty");

            // A null argument means defaults: EPSGCode -1, and BuildPyramid plus the three
            // indexing flags all true.
            if (parameters == null)
                parameters = new ImportParameters();

            try
            {
                // Locking on the inner processor serialises imports and exports on this instance;
                // a concurrent call waits rather than failing.
                lock (processor)
                {
                    // Runs before every import; ExportData has no matching call.
                    IsdCodecApiHelper.SetGeneralizationParameters();

                    IsdConverter.Core.IImporter importer = codecBridge.CreateImporterAdapter();
                    // The base ConvertImportParameters copies only EPSGCode, mapped to a
                    // coordinate system and projection, and BuildPyramid. It returns null only for
                    // null input, which the default above rules out.
                    IsdConverter.Core.ImportParameters parameters2 = codecBridge.ConvertImportParameters(parameters);
                    if (importer == null || parameters2 == null)
                        throw new IsdCodecApiException("Unknown data type");

                    processor.ImportData(source, dest, importer, parameters2);
                }
            }
            catch (ProcessTerminatedException)
            {
                // Subscribers are told of the termination first; the original exception is then
                // rethrown unchanged.
                if (terminateEvent != null)
                    terminateEvent(this, new TerminateProcessEventArgs());
                throw;
            }
            catch (ConvertProcessorException ex)
            {
                // An exception thrown inside a catch clause is not caught by the later clauses of
                // the same try, so both branches reach the caller as they are: an inner
                // IsdCodecApiException is passed up itself, and any other cause is rewrapped with
                // the processor's message.
                if (ex.InnerException is IsdCodecApiException)
                    throw ex.InnerException;
                else
                    throw new IsdCodecApiException(ex.Message, ex.InnerException);
            }
            catch (IsdCodecApiException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Importing data error", ex);
            }
        }

        /// <summary>
        /// Exports data from ISD to foreign file.
        /// </summary>
        /// <param name="source">Path to ISD directory.</param>
        /// <param name="dest">Destination full file path to foreign file.</param>
        /// <param name="parameters">Extended export parameters.</param>
        public void ExportData(string source, string dest, ExportParameters parameters)
        {

            // Same preconditions as ImportData, except that the codec must be registered as
            // exportable.
            if (codecInfo == null || codecBridge == null || processor == null)
                throw new IsdCodecApiException("Convert processor was not initialized");

            if (!codecInfo.Exportable)
                throw new IsdCodecApiException("The codec is not supported export");

            if (String.IsNullOrEmpty(source) || String.IsNullOrEmpty(dest))
                throw new IsdCodecApiException("File path is null or empty");

            // A null argument means defaults, which leave EPSGCode at -1.
            if (parameters == null)
                parameters = new ExportParameters();

            try
            {
                lock (processor)
                {
                    IsdConverter.Core.IExporter exporter = codecBridge.CreateExporterAdapter();
                    IsdConverter.Core.ExportParameters parameters2 = codecBridge.ConvertExportParameters(parameters);
                    if (exporter == null || parameters2 == null)
                        throw new IsdCodecApiException("Unknown data type");

                    processor.ExportData(source, dest, exporter, parameters2);
                }
            }
            catch (ProcessTerminatedException)
            {
                if (terminateEvent != null)
                    terminateEvent(this, new TerminateProcessEventArgs());
                throw;
            }
            catch (ConvertProcessorException ex)
            {
                if (ex.InnerException is IsdCodecApiException)
                    throw ex.InnerException;
                else
                    throw new IsdCodecApiException(ex.Message, ex.InnerException);
            }
            catch (IsdCodecApiException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new IsdCodecApiException("Exporting data error", ex);
            }
        }
#pragma warning restore 389
        #endregion

        #region IProcess Members

        /// <summary>
        /// Gets process progress in percents.
        /// </summary>
        public double ProcessProgress
        {
            get 
            {
                // Returns 0 before Init, after a failed Init and after Dispose; otherwise it
                // returns whatever the inner processor reports.
                if(processor == null)
                    return 0;
                return processor.TaskProgress;
            }
        }

        /// <summary>
        /// Gets current process description.
        /// </summary>
        public string ProcessDescription
        {
            get
            {
                // Returns an empty string in the same cases in which ProcessProgress returns 0.
                if (processor == null)
                    return String.Empty;
                return processor.TaskDescription;
            }
        }

        /// <summary>
        /// Terminates current process.
        /// </summary>
        public void TerminateProcess()
        {
            // With no processor the call is ignored rather than throwing.
            if (processor != null)
            {
                processor.TerminateTask();
            }
        }

        /// <summary>
        /// Occurs when the process terminated by user.
        /// </summary>
        public event EventHandler<TerminateProcessEventArgs> TerminateProcessEvent
        {
            // Synchronized locks on the instance for each accessor, so concurrent subscribe and
            // unsubscribe calls cannot lose a delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                terminateEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                terminateEvent -= value;
            }
        }
        #endregion

        #region IDisposable Members

        ///<summary>
        /// Dispose object.
        /// </summary>
        ///<param name="disposing">Usual in IDisposable patter.</param>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Only the explicit Dispose path touches the inner processor; when the finalizer
                // runs, other managed objects may already have been finalized, so only the flag is
                // set.
                if (disposing)
                {
                    if (processor != null)
                    {
                        processor.Dispose();
                        // After this, ImportData and ExportData fail with the not-initialized
                        // error, and ProcessProgress reads 0.
                        processor = null;
                    }
                    codecBridge = null;
                    codecInfo = null;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Implementation of IDisposable.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ConvertProcessor()
        {
            Dispose(false);
        }
        #endregion
    }
}
