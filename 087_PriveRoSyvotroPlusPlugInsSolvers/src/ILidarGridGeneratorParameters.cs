using System;
using System.Collections.Generic;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LidarGridGeneratorBaseCore
{
    /// <summary>
    /// The settings a grid generator reads and writes: the shared ones (LidarGeneratorParametersBase) and the
    /// host-specific inputs, outputs, cancellation and extent (AutoCadLidarGridGeneratorParameters).
    /// </summary>
    public unsafe interface ILidarGridGeneratorParameters
    {
        int AvailableMemory { get; set; }
        bool CompressOutputs { get; set; }
        int InputClass { get; set; }
        List<byte> InputClasses { get; set; }
        bool fillGaps { get; set; }
        bool gapping { get; set; }
        bool fillAll { get; set; }
        bool fillBound { get; set; }
        bool savePreviousGrid { get; set; }
        bool saveElevation { get; set; }
        bool saveIntensity { get; set; }
        bool intensity { get; set; }
        float radius { get; set; }
        float cellSize { get; set; }
        float fillRadius { get; set; }
        float gapRadius { get; set; }
        float minIntensity { get; set; }
        float maxIntensity { get; set; }
        IntPtr outProjection { get; set; }
        IntPtr outCoorSys { get; set; }
        int interpolationMode { get; set; }
        int styleMode { get; set; }
        int intensityMode { get; set; }
        IntPtr outLayer2 { get; set; }
        int currentError { get; set; }
        bool joinResults { get; set; }

        ACGridLayer* outLayer { get; set; }
        IntPtr outLayers { get; set; }
        bool m_terminateFlag { get; set; }
        bool* terminateFlagPointer { get; set; }
        GridTransformation* transformGrid { get; set; }
        string taskDescription { get; set; }
        ATBox* extent { get; set; }
    }
}
