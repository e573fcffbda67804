/*
 * Declares a solver contract that extends ISolver with a single feature-layer merge operation
 * taking coordinate, projection and progress-controller inputs.
 */
using System.Runtime;
using System.Collections;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Common.SolverAPI;
namespace PriveRo.Syvotro.Solvers.MergeLayersDefinitions {
    public interface IMergeLayersSolver : ISolver {
        /// <summary>
        /// Both Hashtable parameters are untyped, so the compiler checks none of their key or value
        /// types.
        /// </summary>
        void MergeFeatureLayers(Hashtable outputLayers, CoorSys coorSys, Projection projection, Hashtable semanthicMethod, string tempFileName, bool buildPyramide, AsyncMergeLayersController controller);
    }
}
