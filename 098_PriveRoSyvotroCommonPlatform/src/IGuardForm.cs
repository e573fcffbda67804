/*
 * Declares a licensing check for a solver, identified by its strong name.
 */
namespace PriveRo.Syvotro.Common.Platform
{
    public interface IGuardForm
    {
        bool CheckSolverLicense(string solverStrongName);
    }
}
