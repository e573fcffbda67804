using System;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LidarGridGeneratorBaseCore
{
    /// <summary>
    /// The host-specific settings of the interface, which an abstract settings class leaves to the host's class
    /// (AutoCadLidarGridGeneratorParameters).
    /// </summary>
    public abstract partial class LidarGeneratorParametersBase
    {
        public abstract unsafe ACGridLayer* outLayer { get; set; }
        public abstract IntPtr outLayers { get; set; }
        public abstract bool m_terminateFlag { get; set; }
        public abstract unsafe bool* terminateFlagPointer { get; set; }
        public abstract unsafe GridTransformation* transformGrid { get; set; }
        public abstract string taskDescription { get; set; }
        public abstract unsafe ATBox* extent { get; set; }
    }
}
