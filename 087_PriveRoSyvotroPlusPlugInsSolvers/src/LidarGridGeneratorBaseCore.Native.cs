using System;
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LidarGridGeneratorBaseCore
{
    public abstract partial class ALidarGridGeneratorBase
    {
        /// <summary>
        /// The generator works on the given settings; nothing has run yet.
        /// </summary>
        protected ALidarGridGeneratorBase(ILidarGridGeneratorParameters parameters)
        {
            this.parameters = parameters;
            this.succesfull = false;
        }

        /// <summary>
        /// The output coordinate system as the bridge's managed object (null when none is set).
        /// </summary>
        public unsafe CoorSys GetManagedCoorSys()
        {
            return ReprojectionNet.CoorSysToManaged(GetOutCoorSys());
        }

        public unsafe Projection GetManagedProjection()
        {
            return ReprojectionNet.ProjectionToManaged(GetOutProjection());
        }

        /// <summary>
        /// Frees the gap filler's buffers; the coordinate system and projection stay the caller's.
        /// </summary>
        protected virtual void ReleaseNativeResources()
        {
            if (gapFiller != null)
            {
                gapFiller.Dispose();
                gapFiller = null;
            }
        }
    }
}
