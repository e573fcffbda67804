/*
 * Contract for a platform component that loads solvers from the core platform and reports how many
 * it holds. It returns solvers by type or by ID, and its events pass the loader and the affected
 * descriptors.
 */
using System.Collections.Generic;
using PriveRo.Syvotro.Common.Platform;
using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Common.SolverAPI
{
    public delegate void SolverLoaderHandler(ISolverLoader loader, IEnumerable<ISolverDescriptor> solvers);

    public interface ISolverLoader : IPlatformComponent
    {
        event SolverLoaderHandler SolversLoaded;
        event SolverLoaderHandler SolversUnloaded;

        int SolversCount { get; }

        void LoadSolvers(ICorePlatform corePlatform);

        IEnumerable<T> GetSolvers<T>() where T : ISolver;
        T GetSolver<T>(string id) where T : ISolver;
    }
}
