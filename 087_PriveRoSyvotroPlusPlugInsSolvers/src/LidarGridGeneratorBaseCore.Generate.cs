using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.SyvotroPlus.PlugIns.Solvers.GapFillerBase;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LidarGridGeneratorBaseCore
{
    /// <summary>
    /// The generator's file-level calls that 072's LidarGridGenerator makes. The input
    /// layers' reading, the default settings taken from them and the gridding are the lost native half's
    /// (GeneratorNative below); the file checks, the size forecast and the gap filling are managed.
    /// </summary>
    public abstract partial class ALidarGridGeneratorBase
    {
        /// <summary>
        /// Reads the input files' layers and takes from them the settings that fit them (radius, cell size,
        /// extent, intensity). A missing file is ACFileNotFoundException; files that are not all point layers
        /// ACWrongDataFormatException.
        /// </summary>
        public unsafe void ParseInputFiles(List<string> fileNames)
        {
            IntPtr layers = OpenInputLayers(fileNames);
            try
            {
                GeneratorNative.ParseLayers(layers, parameters.outCoorSys, parameters.outProjection, out float radius, out float cellSize,
                    out bool intensity);
                parameters.radius = radius;
                parameters.cellSize = cellSize;
                parameters.intensity = intensity;
                parameters.extent = GeneratorNative.GetLayersExtent(layers, parameters.outCoorSys, parameters.outProjection);
            }
            finally
            {
                GeneratorNative.CloseLayers(layers);
            }
        }

        /// <summary>
        /// True when every file opens as a point layer and the current settings are valid.
        /// </summary>
        public bool CheckSourceFiles(List<string> fileNames)
        {
            IntPtr layers = OpenInputLayers(fileNames);
            GeneratorNative.CloseLayers(layers);
            return CheckSettings();
        }

        /// <summary>
        /// size receives the forecast size of the grids to write (elevation, and intensity when a file name is
        /// given) over the current extent at the current cell size; true when the elevation file's drive has that
        /// much free.
        /// </summary>
        public bool CheckAvailableDiskSpace(List<string> fileNames, string elevationFileName, string intensityFileName, ref ulong size)
        {
            CheckFiles(fileNames);
            int cols = 0, rows = 0;
            GetDimensionsCurrentExtent(ref cols, ref rows, parameters.cellSize);
            ulong grid = (ulong)ForecastGridFileSize(rows, cols);
            size = string.IsNullOrEmpty(intensityFileName) ? grid : 2 * grid;
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(elevationFileName)));
            return (ulong)drive.AvailableFreeSpace >= size;
        }

        /// <summary>
        /// Grids the input files into the elevation (and intensity) file with the current settings, then fills
        /// the gaps of the elevation grid when asked. False when the settings are invalid.
        /// </summary>
        public unsafe bool Generate(List<string> fileNames, string elevationFileName, string intensityFileName)
        {
            if (!CheckSettings())
                return false;
            IntPtr layers = OpenInputLayers(fileNames);
            succesfull = false;
            parameters.currentError = 0;
            parameters.m_terminateFlag = false;
            try
            {
                IntPtr elevation = GeneratorNative.GenerateGrids(layers, elevationFileName, intensityFileName, parameters.radius,
                    parameters.cellSize, parameters.interpolationMode, parameters.styleMode, parameters.intensityMode,
                    parameters.minIntensity, parameters.maxIntensity, parameters.outCoorSys, parameters.outProjection);
                if (parameters.m_terminateFlag)
                    throw new ProcessTerminatedException();
                if (elevation == IntPtr.Zero)
                    return false;
                if (parameters.fillGaps)
                {
                    gapFiller = new GapFiller();
                    gapFiller.GlobalRadius = (int)parameters.gapRadius;
                    gapFiller.FillGaps(elevation, elevationFileName, parameters.fillBound);
                    if (parameters.m_terminateFlag)
                        throw new ProcessTerminatedException();
                }
                succesfull = parameters.currentError == 0;
                return succesfull;
            }
            finally
            {
                GeneratorNative.CloseLayers(layers);
            }
        }

        /// <summary>
        /// Progress of the running step: the gap filling while it runs, else the gridding.
        /// </summary>
        public unsafe double GetPercent()
        {
            if (gapFiller != null)
                return gapFiller.Progress;
            return GeneratorNative.GetGenerationProgress();
        }

        /// <summary>
        /// CheckCurrentParameters of the host class; the base holds the same rules for every host.
        /// </summary>
        private bool CheckSettings()
        {
            AutoCadLidarGridGenerator host = this as AutoCadLidarGridGenerator;
            return host == null || host.CheckCurrentParameters();
        }

        private IntPtr OpenInputLayers(List<string> fileNames)
        {
            CheckFiles(fileNames);
            IntPtr layers = GeneratorNative.OpenLayers(fileNames.ToArray(), fileNames.Count);
            if (!CheckLayerListForType(layers))
            {
                GeneratorNative.CloseLayers(layers);
                throw new ACWrongDataFormatException();
            }
            return layers;
        }

        private static void CheckFiles(List<string> fileNames)
        {
            foreach (string fileName in fileNames)
            {
                if (!File.Exists(fileName))
                    throw new ACFileNotFoundException(fileName);
            }
        }
    }

    internal static unsafe class GeneratorNative
    {
        [DllImport(NativeModule.Name, CharSet = CharSet.Unicode)] internal static extern IntPtr OpenLayers(string[] fileNames, int count);
        [DllImport(NativeModule.Name)] internal static extern void CloseLayers(IntPtr layers);
        [DllImport(NativeModule.Name)] internal static extern void ParseLayers(IntPtr layers, IntPtr coorSys, IntPtr projection, out float radius, out float cellSize, [MarshalAs(UnmanagedType.U1)] out bool intensity);
        [DllImport(NativeModule.Name)] internal static extern PriveRo.Syvotro.Core.GISCore.ATBox* GetLayersExtent(IntPtr layers, IntPtr coorSys, IntPtr projection);
        [DllImport(NativeModule.Name, CharSet = CharSet.Unicode)] internal static extern IntPtr GenerateGrids(IntPtr layers, string elevationFileName, string intensityFileName, float radius, float cellSize, int interpolationMode, int styleMode, int intensityMode, float minIntensity, float maxIntensity, IntPtr coorSys, IntPtr projection);
        [DllImport(NativeModule.Name)] internal static extern double GetGenerationProgress();
    }
}
