/*
 * Builds an elevation grid file, and optionally an intensity grid file, from one or more lidar
 * source files through one AutoCadLidarGridGenerator. Callers get file-derived settings from
 * GetDefaultParameters, adjust them, then pass them to CheckSourceFiles, CheckFreeDiskSpace and
 * Generate. Each of these loads the settings through SetParameters while holding a lock on the
 * generator. Single-file overloads wrap the name in a one-item list and forward. Progress,
 * description and termination skip the lock so they work during a run, and a stopped run raises
 * TerminateProcessEvent before the exception reaches the caller.
 */
using System;
using System.Collections.Generic;
using PriveRo.SyvotroPlus.PlugIns.Solvers.LidarGridGeneratorBaseCore;
using ACCommon = PriveRo.Syvotro.Common;
using ACSdeBridge = PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.LidarAccessAPI.LidarGridGenerator
{
    /// <summary>
    /// A plain settings object passed between GetDefaultParameters and the check and generate
    /// calls. FillGaps, FillBound and FillAll start as true; every other field starts at zero, null
    /// or its enum's zero value.
    /// </summary>
    public sealed class GenerateParameters
    {
        public float Radius;
        public float CellSize;
        public bool FillGaps = true;
        public float GapRadius;
        public bool FillBound = true;
        public bool FillAll = true;
        /// <summary>
        /// Cast to int when handed to the generator, and cast back from the generator's int in
        /// GetDefaultParameters, so the enum values must keep matching the generator's numbers.
        /// </summary>
        public StyleMode StyleMode;
        public ACSdeBridge.CoorSys CoorSys;
        public ACSdeBridge.Projection Projection;
        public InterpolationMode InterpolationMode;
        public bool Gapping;
        public float FillRadius;
        public float MinIntensity;
        public float MaxIntensity;
    }

    /// <summary>
    /// Every constructor sets the error level to Error. Thrown for failures that the generator
    /// wrapper does not pass on as one of the known file, format or access errors.
    /// </summary>
    [Serializable]
    public class LidarGridGeneratorException : ACCommon.BaseException
    {
        public LidarGridGeneratorException()
            : base(ACCommon.ErrorLevel.Error)
        {
        }

        public LidarGridGeneratorException(string message)
            : base(ACCommon.ErrorLevel.Error, message)
        {
        }

        public LidarGridGeneratorException(string message, Exception innerException)
            : base(ACCommon.ErrorLevel.Error, message, innerException)
        {
        }
    }

    public sealed class LidarGridGenerator : ACCommon.IProcess, IDisposable
    {
        /// <summary>
        /// Private backing event. The public TerminateProcessEvent only forwards add and remove, so
        /// only this class can raise it.
        /// </summary>
        private event EventHandler<ACCommon.TerminateProcessEventArgs> TerminateProcessEventInternal;

        private bool disposed = false;
        /// <summary>
        /// Owned by this object and released in Dispose. The generator keeps its settings between
        /// calls, which is why the check and generate calls first load them through SetParameters.
        /// </summary>
        private AutoCadLidarGridGenerator generator = new AutoCadLidarGridGenerator();

        public LidarGridGenerator()
        {
        }

        /// <summary>
        /// With parameters given, it pushes projection, grid and fill settings into the generator
        /// and does not parse the files; the following check or generate call is given the list
        /// directly. With null parameters it only parses the files, letting the generator work out
        /// its own settings, and SetProjection is not called. The intensity flag comes from the
        /// caller: CheckSourceFiles always passes true, while CheckFreeDiskSpace and Generate pass
        /// true only for a non-empty intensity file name.
        /// </summary>
        private void SetParameters(List<string> sourceFileNames, GenerateParameters parameters, bool intensity)
        {
            if (parameters != null)
            {
                this.generator.SetJoinState(true);
                // The managed coordinate system and projection are converted through
                // ReprojectionNet before being handed over.
                this.generator.SetProjection(ACSdeBridge.ReprojectionNet.CoorSysToU(parameters.CoorSys),
                                             ACSdeBridge.ReprojectionNet.ProjectionToU(parameters.Projection));
                // Enums go over as ints. The literal true and 1 are fixed arguments that no
                // GenerateParameters field controls.
                this.generator.SetParameters(parameters.Radius,
                                             parameters.CellSize,
                                             parameters.FillGaps,
                                             parameters.GapRadius,
                                             (int)parameters.InterpolationMode,
                                             (int)parameters.StyleMode,
                                             true,
                                             intensity,
                                             1,
                                             parameters.MinIntensity,
                                             parameters.MaxIntensity);
                // The final false is likewise fixed and not exposed in GenerateParameters.
                this.generator.SetFillParameters(parameters.FillBound,
                                                 parameters.FillAll,
                                                 parameters.Gapping,
                                                 parameters.FillRadius,
                                                 false);
            }
            else
            {
                this.generator.ParseInputFiles(sourceFileNames);
            }
        }

        /// <summary>
        /// Wraps the one file in a list. No output projection is given, so this ends in the list
        /// overload with null coorSys and projection.
        /// </summary>
        public GenerateParameters GetDefaultParameters(string sourceFileName)
        {
            List<string> sourceFileNames = new List<string>();
            sourceFileNames.Add(sourceFileName);
            return this.GetDefaultParameters(sourceFileNames);
        }

        public GenerateParameters GetDefaultParameters(string sourceFileName, ACSdeBridge.CoorSys outputCoorSys, ACSdeBridge.Projection outputProjection)
        {
            List<string> sourceFileNames = new List<string>();
            sourceFileNames.Add(sourceFileName);
            return this.GetDefaultParameters(sourceFileNames, outputCoorSys, outputProjection);
        }

        public GenerateParameters GetDefaultParameters(List<string> sourceFileNames)
        {
            return this.GetDefaultParameters(sourceFileNames, null, null);
        }

        /// <summary>
        /// Sets the output projection, parses the files, then copies each value the generator
        /// reports into a new GenerateParameters. File-not-found, open, wrong-data-format and
        /// LidarAccessException errors pass through unchanged; any other error becomes a
        /// LidarGridGeneratorException.
        /// </summary>
        public GenerateParameters GetDefaultParameters(List<string> sourceFileNames, ACSdeBridge.CoorSys outputCoorSys, ACSdeBridge.Projection outputProjection)
        {
            try
            {
                GenerateParameters param = new GenerateParameters();
                // The lock keeps the set, parse and read steps together, so another call on this
                // object cannot change the generator's state partway through.
                lock (this.generator)
                {
                    this.generator.SetProjection(ACSdeBridge.ReprojectionNet.CoorSysToU(outputCoorSys),
                                                 ACSdeBridge.ReprojectionNet.ProjectionToU(outputProjection));
                    this.generator.ParseInputFiles(sourceFileNames);
                    param.Radius = this.generator.GetRadius();
                    param.CellSize = this.generator.GetCellSize();
                    param.StyleMode = (StyleMode)this.generator.GetStyleMode();
                    param.CoorSys = this.generator.GetManagedCoorSys();
                    param.Projection = this.generator.GetManagedProjection();
                    param.FillGaps = this.generator.GetFillGaps();
                    param.GapRadius = this.generator.GetGapRadius();
                    param.InterpolationMode = (InterpolationMode)this.generator.GetInterpolationMode();
                    param.Gapping = this.generator.GetGapping();
                    param.FillBound = this.generator.GetFillBound();
                    param.FillAll = this.generator.GetFillAll();
                    param.FillRadius = this.generator.GetFillRadius();
                    param.MaxIntensity = this.generator.GetMaxIntensity();
                    param.MinIntensity = this.generator.GetMinIntensity();
                }
                return param;
            }
            catch (ACCommon.ACFileNotFoundException)
            {
                throw;
            }
            catch (ACCommon.ACOpenFileException)
            {
                throw;
            }
            catch (ACCommon.ACWrongDataFormatException)
            {
                throw;
            }
            catch (PriveRo.LidarAccessAPI.Core.LidarAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LidarGridGeneratorException("Get default parameters unknown exception", ex);
            }
        }

        public bool CheckSourceFiles(string sourceFileName, GenerateParameters parameters)
        {
            List<string> sourceFileNames = new List<string>();
            sourceFileNames.Add(sourceFileName);
            return this.CheckSourceFiles(sourceFileNames, parameters);
        }

        /// <summary>
        /// Always passes intensity true to SetParameters, since no intensity file name is involved
        /// here. Only file-not-found, open and LidarAccessException errors propagate. Any other
        /// exception, including ACWrongDataFormatException, is reported as false.
        /// </summary>
        public bool CheckSourceFiles(List<string> sourceFileNames, GenerateParameters parameters)
        {
            try
            {
                bool result = false;
                lock (this.generator)
                {
                    this.SetParameters(sourceFileNames, parameters, true);
                    result = this.generator.CheckSourceFiles(sourceFileNames);
                }
                return result;
            }
            catch (ACCommon.ACFileNotFoundException)
            {
                throw;
            }
            catch (ACCommon.ACOpenFileException)
            {
                throw;
            }
            catch (PriveRo.LidarAccessAPI.Core.LidarAccessException)
            {
                throw;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The overloads without an intensity file pass null, so SetParameters gets intensity false
        /// and null goes on as the intensity file name.
        /// </summary>
        public bool CheckFreeDiskSpace(string sourceFileName, string elevationFileName, GenerateParameters parameters, ref ulong size)
        {
            List<string> sourceFileNames = new List<string>();
            sourceFileNames.Add(sourceFileName);
            return this.CheckFreeDiskSpace(sourceFileNames, elevationFileName, null, parameters, ref size);
        }

        public bool CheckFreeDiskSpace(List<string> sourceFileNames, string elevationFileName, GenerateParameters parameters, ref ulong size)
        {
            return this.CheckFreeDiskSpace(sourceFileNames, elevationFileName, null, parameters, ref size);
        }

        public bool CheckFreeDiskSpace(string sourceFileName, string elevationFileName, string intensityFileName, GenerateParameters parameters, ref ulong size)
        {
            List<string> sourceFileNames = new List<string>();
            sourceFileNames.Add(sourceFileName);
            return this.CheckFreeDiskSpace(sourceFileNames, elevationFileName, intensityFileName, parameters, ref size);
        }

        public bool CheckFreeDiskSpace(List<string> sourceFileNames, string elevationFileName, string intensityFileName, GenerateParameters parameters, ref ulong size)
        {
            try
            {
                bool result = false;
                lock (this.generator)
                {
                    // For example, an intensity file name of null or "" gives intensity false, and
                    // any non-empty name gives true.
                    this.SetParameters(sourceFileNames, parameters, !string.IsNullOrEmpty(intensityFileName));
                    // size is passed by reference, so the generator can report a figure back to
                    // the caller.
                    result = this.generator.CheckAvailableDiskSpace(sourceFileNames, elevationFileName, intensityFileName, ref size);
                }
                return result;
            }
            catch (ACCommon.ACFileNotFoundException)
            {
                throw;
            }
            catch (ACCommon.ACOpenFileException)
            {
                throw;
            }
            catch (ACCommon.ACWrongDataFormatException)
            {
                throw;
            }
            catch (PriveRo.LidarAccessAPI.Core.LidarAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LidarGridGeneratorException("Check free disk space unknown exception", ex);
            }
        }


        public bool Generate(string sourceFileName, string elevationFileName, GenerateParameters parameters)
        {
            List<string> sourceFileNames = new List<string>();
            sourceFileNames.Add(sourceFileName);
            return this.Generate(sourceFileNames, elevationFileName, null, parameters);
        }

        public bool Generate(List<string> sourceFileNames, string elevationFileName, GenerateParameters parameters)
        {
            return this.Generate(sourceFileNames, elevationFileName, null, parameters);
        }

        public bool Generate(string sourceFileName, string elevationFileName, string intensityFileName, GenerateParameters parameters)
        {
            List<string> sourceFileNames = new List<string>();
            sourceFileNames.Add(sourceFileName);
            return this.Generate(sourceFileNames, elevationFileName, intensityFileName, parameters);
        }

        /// <summary>
        /// The lock is released as the exception leaves the lock block, before the catch clauses
        /// below run. So TerminateProcessEvent handlers run without the lock held and can call into
        /// this object again.
        /// </summary>
        public bool Generate(List<string> sourceFileNames, string elevationFileName, string intensityFileName, GenerateParameters parameters)
        {
            try
            {
                bool result = false;
                lock (this.generator)
                {
                    this.SetParameters(sourceFileNames, parameters, !string.IsNullOrEmpty(intensityFileName));
                    result = this.generator.Generate(sourceFileNames, elevationFileName, intensityFileName);
                }
                return result;
            }
            catch (ACCommon.ProcessTerminatedException)
            {
                // Raised before the rethrow, so subscribers learn of the stop even if the caller
                // catches the exception.
                if (TerminateProcessEventInternal != null)
                    TerminateProcessEventInternal(this, new ACCommon.TerminateProcessEventArgs());
                throw;
            }
            catch (ACCommon.ACFileNotFoundException)
            {
                throw;
            }
            catch (ACCommon.ACOpenFileException)
            {
                throw;
            }
            catch (ACCommon.ACCreateFileException)
            {
                throw;
            }
            catch (ACCommon.ACNotEnoughFreeDiskSpaceException)
            {
                throw;
            }
            catch (ACCommon.ACWrongDataFormatException)
            {
                throw;
            }
            catch (PriveRo.LidarAccessAPI.Core.LidarAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any exception not listed above is wrapped, with the original kept as the inner
                // exception.
                throw new LidarGridGeneratorException("LiDAR grid generator unknown exception", ex);
            }
        }

        public double ProcessProgress
        {
            get
            {
                // Not locked, so it can be polled from another thread while Generate holds the
                // lock.
                return this.generator.GetPercent();
            }
        }
        public string ProcessDescription 
        {
            get
            {
                return this.generator.GetTaskDescription();
            }
        }

        public void TerminateProcess()
        {
            // Writes the generator's flag directly and without the lock, so it can be set from
            // another thread while Generate holds the lock. This method does not itself raise
            // TerminateProcessEvent.
            this.generator.terminateFlag = true;
        }
        
        public event EventHandler<ACCommon.TerminateProcessEventArgs> TerminateProcessEvent
        {
            add
            {
                this.TerminateProcessEventInternal += value;
            }
            remove
            {
                this.TerminateProcessEventInternal -= value;
            }
        }

        /// <summary>
        /// Release is called only on explicit disposal. The finalizer passes false and just marks
        /// the object disposed. The null assignment and the flag make a second Dispose do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.generator != null)
                    {
                        this.generator.Release();
                        this.generator = null;
                    }
                }

                this.disposed = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // After explicit cleanup the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        ~LidarGridGenerator()
        {
            this.Dispose(false);
        }
    }
}
