/*
 * Describes a solver by its implementing Type and a string identifier.
 */
using System;

namespace PriveRo.Syvotro.Common.SolverAPI
{
    public interface ISolverDescriptor
    {
        Type SolverType { get; }
        string SolverID { get; }

    }
}
