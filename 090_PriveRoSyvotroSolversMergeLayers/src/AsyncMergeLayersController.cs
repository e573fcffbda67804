namespace PriveRo.Syvotro.Solvers.MergeLayersDefinitions {
    /// <summary>
    /// Handed to IMergeLayersSolver.MergeFeatureLayers by a caller that runs the merge in the
    /// background; no member of it is used by the merge contract.
    /// </summary>
    public class AsyncMergeLayersController {
    }
}
