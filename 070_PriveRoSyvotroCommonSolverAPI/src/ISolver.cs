/*
 * Solver contract: Load and Unload each receive the core platform.
 */
using PriveRo.Syvotro.Common.Platform;

namespace PriveRo.Syvotro.Common.SolverAPI
{
    public interface ISolver
	{
        void Load(ICorePlatform corePlatform);
        void Unload(ICorePlatform corePlatform);
	}
}
